/*
 * Handles the contact-person and lookup controls of the customer form, all working on the
 * account's person list, which is reached by casting ObjCustomer.OAccount to baseAccount and
 * reading CtPersonDetail. Each record in that list belongs to a slot given by the string in
 * Flag__PD_Flag, such as "9" or "10". Slot buttons open a person-detail dialog, and on save the
 * slot's records are swapped for the dialog's record. Slot text boxes enable their button while
 * they hold text and, once emptied, offer to delete the slot's record. Key handlers either allow
 * only digits or open a keyword pick list, and every try block reports errors the same way.
 */
namespace ABM_6.Forms.Account
{
    using Weldano;
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using ABM6_Account;

    public partial class frmCustomerWELNEFENNew : Form
    {
        /// <summary>
        /// Edits the person record for slot "10": it seeds the dialog with an existing record,
        /// waits for the dialog to close, then rebuilds the slot from the dialog's result.
        /// </summary>
        private void btnCtPer10_Click(object sender, EventArgs e)
        {
            try
            {
                int num;
                ABM_6.Forms.Account.frmPersonDetail detail = new ABM_6.Forms.Account.frmPersonDetail();
                // CtFlag tells the dialog which slot it is editing.
                detail.CtFlag = "10";
                if (((baseAccount)this.ObjCustomer.OAccount).CtPersonDetail.Count > 0)
                {
                    // The loop has no break, so if several records carry flag "10", the last one
                    // found is the one the dialog edits.
                    num = 0;
                    while (num < ((baseAccount)this.ObjCustomer.OAccount).CtPersonDetail.Count)
                    {
                        if (((baseAccount)this.ObjCustomer.OAccount).CtPersonDetail[num].Flag__PD_Flag == "10")
                        {
                            detail.ObjPersonDetail = ((baseAccount)this.ObjCustomer.OAccount).CtPersonDetail[num];
                        }
                        num++;
                    }
                }
                detail.ShowDialog();
                // Any SaveFlag other than "Save" leaves the list exactly as it was.
                if (detail.SaveFlag == "Save")
                {
                    // Every record of the slot is removed before the dialog's record is added, so
                    // after a save the slot holds at most one record.
                    if (((baseAccount)this.ObjCustomer.OAccount).CtPersonDetail.Count > 0)
                    {
                        num = 0;
                        while (num < ((baseAccount)this.ObjCustomer.OAccount).CtPersonDetail.Count)
                        {
                            if (((baseAccount)this.ObjCustomer.OAccount).CtPersonDetail[num].Flag__PD_Flag == "10")
                            {
                                ((baseAccount)this.ObjCustomer.OAccount).CtPersonDetail.RemoveAt(num);
                                num--;
                            }
                            // The index is stepped back after RemoveAt, so a record that slides
                            // into the removed position is still tested. With two adjacent "10"
                            // records, both are removed.
                            num++;
                        }
                    }
                    // A ClearAllFlag of "T" means the slot's records are removed and nothing is
                    // added, leaving the slot empty.
                    if (detail.ClearAllFlag != "T")
                    {
                        ((baseAccount)this.ObjCustomer.OAccount).CtPersonDetail.Add(detail.ObjPersonDetail);
                    }
                }
                // The dialog is disposed only after SaveFlag, ClearAllFlag and ObjPersonDetail
                // have been read.
                detail.Dispose();
            }
            catch (Exception exception)
            {
                // The message has the form "Err ~ <form name> ~  <method>()  :   <message> Source
                // : <source>"; it is shown to the user and then written to the exception log.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Enables btnCtPer9 while the box has text; when the box is cleared, it asks whether to
        /// delete the slot "9" record.
        /// </summary>
        private void txtCtPerson9_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.txtCtPerson9.Text != "")
                {
                    this.btnCtPer9.Enabled = true;
                }
                else
                {
                    this.btnCtPer9.Enabled = false;
                    // Both dialog answers return, so at most one record is removed per text
                    // change: the first one flagged "9".
                    for (int i = 0; i < ((baseAccount)this.ObjCustomer.OAccount).CtPersonDetail.Count; i++)
                    {
                        if (((baseAccount)this.ObjCustomer.OAccount).CtPersonDetail[i].Flag__PD_Flag == "9")
                        {
                            if (this.txtCtPerson9.Text == "")
                            {
                                switch (MessageBox.Show("Are You Sure Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
                                {
                                    // Answering No keeps the record and puts focus back on the
                                    // empty box.
                                    case DialogResult.No:
                                        this.txtCtPerson9.Focus();
                                        return;

                                    // Removing at i is safe here because the method returns at
                                    // once and does not go on indexing the list.
                                    case DialogResult.Yes:
                                        ((baseAccount)this.ObjCustomer.OAccount).CtPersonDetail.RemoveAt(i);
                                        return;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Does the same as the slot "9" handler, but for the slot "10" box, button and flag.
        /// </summary>
        private void txtCtPerson10_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.txtCtPerson10.Text != "")
                {
                    this.btnCtPer10.Enabled = true;
                }
                else
                {
                    this.btnCtPer10.Enabled = false;
                    for (int i = 0; i < ((baseAccount)this.ObjCustomer.OAccount).CtPersonDetail.Count; i++)
                    {
                        if (((baseAccount)this.ObjCustomer.OAccount).CtPersonDetail[i].Flag__PD_Flag == "10")
                        {
                            if (this.txtCtPerson10.Text == "")
                            {
                                switch (MessageBox.Show("Are You Sure Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
                                {
                                    case DialogResult.No:
                                        this.txtCtPerson10.Focus();
                                        return;

                                    case DialogResult.Yes:
                                        ((baseAccount)this.ObjCustomer.OAccount).CtPersonDetail.RemoveAt(i);
                                        return;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Setting Handled to true drops the typed character, so only the keys '0' to '9' and
        /// backspace reach the box.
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
        /// Uses the same digits-and-backspace rule as the mobile number box.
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

        /// <summary>
        /// Any key pressed in the box opens a keyword pick list of type "Prefered"; the item chosen
        /// is written into the box and focus moves on.
        /// </summary>
        private void txtCtPerson4_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem selItem;
                ABM_6.MDI.frmList list = new ABM_6.MDI.frmList();
                list.strKeyCode = "Prefered";
                list.intKeyNo = 991L;
                // KeyValue 0x41 to 90 covers the keys A to Z. A letter key seeds the list's search
                // text with its key name (pressing B gives "B"); other keys open the list with no
                // seed.
                if ((e.KeyValue >= 0x41) && (e.KeyValue <= 90))
                {
                    list.InputText = e.KeyCode.ToString();
                }
                System.Collections.Generic.List<ABM6_Item.Keyword> list2 = new System.Collections.Generic.List<ABM6_Item.Keyword>();
                // FillList is passed intKeyNo to get the keywords. Each keyword becomes an
                // AmisysItem made from its KeyValue__Z_KeyValue text and its GrpNo__Z_GrpNo
                // number.
                list2 = Program.ObjKeywordDL.FillList(list.intKeyNo);
                System.Collections.Generic.List<AmisysItem> list3 = new System.Collections.Generic.List<AmisysItem>();
                for (int i = 0; i < list2.Count; i++)
                {
                    list3.Add(new AmisysItem(list2[i].KeyValue__Z_KeyValue, (long)list2[i].GrpNo__Z_GrpNo));
                }
                list.Myitems = list3;
                // The list is placed 635 pixels right of and 55 pixels above gbWork's location, at
                // a size of 300 by 350.
                list.X_Axis = (this.gbWork.Location.X + 635);
                list.Y_Axis = (this.gbWork.Location.Y - 55);
                list.W_Width = 300;
                list.H_Height = 350;
                list.ShowDialog();
                // SelItem is read before the dialog is disposed.
                selItem = list.SelItem;
                list.Dispose();
                this.txtCtPerson4.Text = selItem.Text;
                // The sent TAB moves focus to the next control, as if the user had pressed Tab
                // after choosing.
                SendKeys.Send("{TAB}");
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Follows the same flow as the preferred-item lookup, but with key code "BuyingIn" and key
        /// number 992, and it fills txtBuyingIn.
        /// </summary>
        private void txtBuyingIn_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem selItem;
                ABM_6.MDI.frmList list = new ABM_6.MDI.frmList();
                list.strKeyCode = "BuyingIn";
                list.intKeyNo = 992L;
                if ((e.KeyValue >= 0x41) && (e.KeyValue <= 90))
                {
                    list.InputText = e.KeyCode.ToString();
                }
                System.Collections.Generic.List<ABM6_Item.Keyword> list2 = new System.Collections.Generic.List<ABM6_Item.Keyword>();
                list2 = Program.ObjKeywordDL.FillList(list.intKeyNo);
                System.Collections.Generic.List<AmisysItem> list3 = new System.Collections.Generic.List<AmisysItem>();
                for (int i = 0; i < list2.Count; i++)
                {
                    list3.Add(new AmisysItem(list2[i].KeyValue__Z_KeyValue, (long)list2[i].GrpNo__Z_GrpNo));
                }
                list.Myitems = list3;
                list.X_Axis = (this.gbWork.Location.X + 635);
                list.Y_Axis = (this.gbWork.Location.Y - 55);
                list.W_Width = 300;
                list.H_Height = 350;
                list.ShowDialog();
                selItem = list.SelItem;
                list.Dispose();
                this.txtBuyingIn.Text = selItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Disposes the designer's components container only when called with disposing true, then
        /// passes the call on to Form's Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

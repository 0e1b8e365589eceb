/*
 * Part of frmCustomerANew, this code handles contact-person boxes 9 and 10 and numeric-only key
 * filters. A filled contact box enables its button. When the box is emptied, the button is
 * disabled and the first CtPersonDetail entry whose Flag__PD_Flag matches the box number can be
 * removed after a Yes/No prompt. The two key handlers let only digits and backspace through.
 */
using System;
using System.Windows.Forms;

using Weldano;
using LorraTor;
using ABM6_Account;
using ClassLibrary1;

namespace ABM_6.Forms.Account
{
    public partial class frmCustomerANew : Form
    {
        /// <summary>
        /// The loop stops at the first entry whose flag is "9", whichever answer is given, so later
        /// entries with the same flag stay. Answering No keeps the entry, refocuses the empty box
        /// and leaves the button disabled.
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
                    for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "9")
                        {
                            if (txtCtPerson9.Text == "")
                            {
                                DialogResult result;
                                result = MessageBox.Show("Are You Sure Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                                switch (result)
                                {
                                    case DialogResult.Yes:
                                        // The loop returns straight after RemoveAt, so the shift
                                        // in later indexes does not affect it.
                                        ObjCustomer.OAccount.CtPersonDetail.RemoveAt(i);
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
        /// Works the same way as the handler for box 9, but for flag "10". The flags are compared
        /// as strings, so "10" does not match "1".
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
                    for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "10")
                        {
                            if (txtCtPerson10.Text == "")
                            {
                                DialogResult result;
                                result = MessageBox.Show("Are You Sure Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                                switch (result)
                                {
                                    case DialogResult.Yes:
                                        ObjCustomer.OAccount.CtPersonDetail.RemoveAt(i);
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
        /// KeyChar 8 is backspace; setting Handled to true drops any other non-digit key. The
        /// filter only sees typed characters, so pasted text is not filtered.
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
        /// Uses the same digit-and-backspace filter for the WhatsApp number box.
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

        private void label25_Click(object sender, EventArgs e)
        {

        }
    }
}

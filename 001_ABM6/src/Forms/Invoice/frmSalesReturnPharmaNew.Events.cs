/*
 * Event handlers for an invoice entry form: they drive a grid of line and summary rows, a chain of
 * combo boxes, item and batch pickers, and pop-up keyword lists that fill text boxes. The tax
 * combo chain runs from the tax type through the invoice type and the sales ledger to two tax
 * combos, and each of these two writes its text into a fixed row near the end of the grid. An item
 * chosen in alstItem loads its rates and taxes, stores its id in SelectedItemId and reloads the
 * batch combo. A batch chosen there then fills packing, stock, prices and expiry. Every handler
 * catches its own exceptions, shows them and writes them to the exception log through the shared
 * LogMessage field, so an error never leaves the handler.
 */
#region USING DIRECTIVES

using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Data.OleDb;
using System.Drawing.Printing;

using Weldano;
using ABM_6;
using ABM_6.MDI;
using ABM6_Account;
using ABM6_Item;
using LorraTor;
using ABM6_Voucher;
using ABM_6.Forms.Voucher;
using ABM_6.Forms.Account;
using ABM6_Reference;
using ABM_6.Forms;
using System.Data.SqlClient;
using ABM6_Invoice;
using MySql.Data.MySqlClient;
using ExpandableGridView;


#endregion

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnPharmaNew : Form
    {
        #region Properties
        /// <summary>
        /// Writes each row's own zero-based index into column 0, but only for rows whose column 10
        /// holds "I"; other rows keep column 0 as it is. For example, rows with column 10 values
        /// "I", "T", "I" get 0, blank and 2, so the numbers keep gaps wherever a non-"I" row sits
        /// in between.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                // Rows.Count includes every row in the grid, summary rows as well, so each one is
                // tested against column 10.
                long icount = dataGridView1.Rows.Count;
                for (int i = 0; i < icount; i++)
                {
                    // A row whose column 10 cell has a null Value throws here; the loop stops and
                    // the catch below reports it, so the rows after it are not renumbered.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }

            }
            catch (Exception Ex)
            {
                // This catch pattern repeats in every handler: the message holds the form name,
                // the running method's name from reflection, the exception text and its Source,
                // and it is shown to the user before being written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Renumbers the "I" rows after the user deletes a row, because the indexes that
        /// Fill_SequenceNo wrote before are stale once a row is removed.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }     
        /// <summary>
        /// Moves the keyboard focus to the item picker so entry of the next line can start there.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Sends txtQty, not this box, through the shared KeyPressValidation filter; the box goes
        /// by ref together with the key event, which the filter may change or mark handled.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtQty, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }   
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }   
        /// <summary>
        /// Opens the transport pick list as a modal dialog and copies the chosen entry's text into
        /// txtTransport; unlike the KeyDown path, no Tab is sent afterwards and no typed letter is
        /// preloaded.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {

                AmisysItem SelectedItem;
                frmList MyList = new frmList();
                MyList.strKeyCode = "Transport";
                MyList.Text = "Transport";
                // The same keyword number, 12, goes to intKeyNo and to FillList below, so the
                // dialog and the items it shows refer to one keyword list; change both together.
                MyList.intKeyNo = 12;
                List<Keyword> objku = new List<Keyword>();
                objku = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> AItem = new List<AmisysItem>();
                for (int i = 0; i < objku.Count; i++)
                {
                    // Each keyword becomes a list entry whose text is its KeyValue and whose value
                    // is its GrpNo.
                    AItem.Add(new AmisysItem(objku[i].KeyValue__Z_KeyValue, objku[i].GrpNo__Z_GrpNo));

                }
                MyList.Myitems = AItem;
                // The dialog is placed 20 pixels to the right of the text box's top-left corner,
                // in the coordinates of the text box's parent.
                MyList.X_Axis = txtTransport.Location.X + 20;
                MyList.Y_Axis = txtTransport.Location.Y;
                MyList.W_Width = 320;
                MyList.H_Height = 350;
                MyList.ShowDialog();
                // ShowDialog blocks until the list closes, so SelItem holds the user's choice by
                // the time it is read here.
                SelectedItem = MyList.SelItem;
                txtTransport.Text = SelectedItem.Text;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Selects the whole rate text on entry so that typing replaces it and does not append to
        /// it.
        /// </summary>
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtChallanNo.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
                txtNoOfBales.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Form-level Enter handling: a carriage return, char 13, is turned into a Tab keystroke so
        /// that Enter moves focus to the next control in tab order.
        /// </summary>
        private void frmSalesReturnPharmaNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Gives the customer picker the same Enter-to-Tab behaviour as the form.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the item picker with the items of the group chosen in cmbGroup, placed at a fixed
        /// offset inside gbContainer.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbContainer.Location.X + 90;
                alstItem.Y_Axis = gbContainer.Location.Y + 140;
                alstItem.W_Width = 300;
                alstItem.H_Height = 400;
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                // With no group selected SelGrp is null and the next line throws, which the catch
                // reports; the picker keeps its old items in that case.
                AmisysItem SelGrp = (AmisysItem)cmbGroup.SelectedItem;
                ObjItem.GroupNo__IM_GrpNo = Convert.ToInt32(SelGrp.Value);
                List<ABM6_Item.Item> ObjList = new List<ABM6_Item.Item>();
                // The "I" argument goes to comboItem along with the group number; the list that
                // comes back is what the picker shows.
                ObjList = Program.ObjItemDL.comboItem(ObjItem.GroupNo__IM_GrpNo, "I");
                List<AmisysItem> ObjLstItem = new List<AmisysItem>();
                // With an empty result the user is warned and sent back to the group combo, and
                // the return leaves alstItem.Items untouched, so the previous group's items stay
                // in the list.
                if (ObjList.Count == 0)
                {
                    MessageBox.Show("Sorry No Item Present...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                for (int i = 0; i < ObjList.Count; i++)
                {
                    // Each entry shows the item name and carries the item id as its value, which
                    // later comes back as alstItem.SelId.
                    ObjLstItem.Add(new AmisysItem(ObjList[i].Name__IM_ItemName, Convert.ToInt32(ObjList[i].Id__IM_ItemId)));
                }
                alstItem.Items = ObjLstItem;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }    
        /// <summary>
        /// Decides on every cell entry whether the whole grid is editable, because ReadOnly is set
        /// on the grid and not on single cells.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell currentCell = dataGridView1.CurrentCell;
                int rowcount = dataGridView1.Rows.Count;
                int colno = currentCell.ColumnIndex;
                int rowno = currentCell.RowIndex;
                // Editing is allowed only in column 39, on any row but the last, and only where
                // column 10 is not "I". For example, in a 20-row grid, entering column 39 of row 5
                // whose column 10 holds "T" unlocks the grid, while the same column on row 19, the
                // last row, locks it.
                if (colno == 39 && rowno != rowcount - 1 && dataGridView1[10, rowno].Value.ToString() != "I")
                {
                    dataGridView1.ReadOnly = false;


                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keyboard path to the transport list: a letter key opens the list already filtered by
        /// that letter, and Enter opens it with EnterKeyPressed set.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The text is saved before the dialog opens, so that an empty result can be undone
                // at the end.
                string OldText = txtTransport.Text.ToString();
                AmisysItem SelectedItem;

                frmList MyList = new frmList();
                MyList.strKeyCode = "Transport";
                MyList.Text = "Transport";
                MyList.intKeyNo = 12;
                // Key values 65 to 90 are the letter keys A to Z, so KeyCode.ToString() gives that
                // single letter as the starting filter text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    MyList.InputText = e.KeyCode.ToString();

                }
                List<Keyword> objku = new List<Keyword>();
                objku = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> AItem = new List<AmisysItem>();
                for (int i = 0; i < objku.Count; i++)
                {
                    AItem.Add(new AmisysItem(objku[i].KeyValue__Z_KeyValue, objku[i].GrpNo__Z_GrpNo));

                }
                MyList.Myitems = AItem;
                // Unlike btnTransport_Click, the list is placed at a fixed offset from gbContainer
                // and not next to the text box.
                MyList.X_Axis = gbContainer.Location.X + 365;
                MyList.Y_Axis = gbContainer.Location.Y + 60;
                MyList.W_Width = 320;
                MyList.H_Height = 350;
                if (e.KeyCode == Keys.Return) MyList.EnterKeyPressed = true;
                else MyList.EnterKeyPressed = false;
                MyList.ShowDialog();
                SelectedItem = MyList.SelItem;
                txtTransport.Text = SelectedItem.Text;
                // Tab moves focus on to the next control once a value is picked.
                SendKeys.Send("{TAB}");
                // If the pick leaves the box empty, the text from before the key press is put
                // back, so the field never loses a value it had.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = OldText.ToString();
                }
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when the item picker's selection changes; a SelId of 0 or less, as after
        /// cmbGroup_SelectedIndexChanged resets it, is ignored.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                    ObjItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                    // The rate is overwritten only when the item has a non-zero sale rate, so an
                    // item with rate 0 keeps whatever rate was typed before.
                    if (ObjItem.SaleRate1__IM_SRate1 != 0)
                    {
                        txtRate.Text = ObjItem.SaleRate1__IM_SRate1.ToString();
                    }

                    // SelectedItemId is form state that the batch combo fill and later steps read;
                    // it must be set before Fill_ComboBatch runs.
                    SelectedItemId = int.Parse(alstItem.SelId.ToString());
                    // These tax percentages are cleared again whenever the tax type combo changes,
                    // so the tax type should be chosen before the item.
                    txtVatPer.Text = ObjItem.Vat__IM_Vat.ToString();
                    txtAddTaxper.Text = ObjItem.AddTax__IM_AddTax.ToString();

                    // Reloads the batch combo for the new item, whose selection in turn fills
                    // packing, prices, stock and expiry.
                    Fill_ComboBatch(SelectedItemId);

                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the account list for the group in Program.oGlobal.GrpHaste into alstHaste at fixed
        /// form coordinates, then sends focus to the group combo.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = 600;
                alstHaste.Y_Axis = 250;
                alstHaste.W_Width = 375;
                alstHaste.H_Height = 350;

                alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
                cmbGroup.Focus();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Opens the keyword list for intKeyNo 15 and writes the choice into whichever control
        /// raised the event, so one handler can serve several text boxes.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                AmisysItem SelectedItem;

                frmList MyList = new frmList();
                MyList.strKeyCode = "Design No";
                MyList.intKeyNo = 15;
                // A letter key A to Z preloads that letter as the filter text, as in
                // txtTransport_KeyDown.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    MyList.InputText = e.KeyCode.ToString();

                }
                List<Keyword> objku = new List<Keyword>();
                objku = Program.ObjKeywordDL.FillList(15);
                List<AmisysItem> AItem = new List<AmisysItem>();
                for (int i = 0; i < objku.Count; i++)
                {
                    AItem.Add(new AmisysItem(objku[i].KeyValue__Z_KeyValue, objku[i].GrpNo__Z_GrpNo));

                }
                MyList.Myitems = AItem;
                // The list is placed next to txtTranRemarks whichever control raised the event.
                MyList.X_Axis = txtTranRemarks.Location.X + 20;
                MyList.Y_Axis = txtTranRemarks.Location.Y;
                MyList.W_Width = 320;
                MyList.H_Height = 350;
                if (e.KeyCode == Keys.Return) MyList.EnterKeyPressed = true;
                else MyList.EnterKeyPressed = false;
                MyList.ShowDialog();
                SelectedItem = MyList.SelItem;
                ((Control)sender).Text = SelectedItem.Text;
                SendKeys.Send("{TAB}");

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }



        /// <summary>
        /// Sets the tax labels and which tax boxes can be edited according to the tax type text,
        /// after first calling Fill_CmbInvType.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_CmbInvType();
                // "CST" allows only the first percentage and locks the additional tax; "VAT"
                // allows both; any other text locks both. Every branch clears both boxes, so
                // percentages loaded from an item are dropped on any change of tax type.
                if (cmbtaxtype.Text == "CST")
                {
                    lblVatPer.Text = "CST " + Environment.NewLine + " %";
                    lblVatAmt.Text = "CST " + Environment.NewLine + " Amt";
                    txtVatPer.ReadOnly = false;
                    txtAddTaxper.ReadOnly = true;
                    txtAddTaxper.Text = "";
                    txtVatPer.Text = "";

                }
                else if (cmbtaxtype.Text == "VAT")
                {
                    lblVatPer.Text = "VAT " + Environment.NewLine + " %";
                    lblVatAmt.Text = "VAT " + Environment.NewLine + " Amt";
                    txtVatPer.ReadOnly = false;
                    txtAddTaxper.ReadOnly = false;
                    txtAddTaxper.Text = "";
                    txtVatPer.Text = "";
                }
                else
                {
                    lblVatPer.Text = "VAT " + Environment.NewLine + " %";
                    lblVatAmt.Text = "VAT " + Environment.NewLine + " Amt";
                    txtVatPer.ReadOnly = true;
                    txtAddTaxper.ReadOnly = true;
                    txtAddTaxper.Text = "";
                    txtVatPer.Text = "";
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the account of the chosen sales ledger, takes the invoice prefix from it, works
        /// out the next invoice number and refills the first tax combo for that ledger.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int id = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());
                AccountDetail objAccount = new AccountDetail();

                objAccount = Program.ObjInvoiceDL.Read(id);

                // The account's ContactPerson1 field holds the invoice prefix for this ledger, as
                // the inline comment says.
                txtPrefix.Text = objAccount.ContactPerson1__AD_CtPerson1;         //Invoice Prefix Is Set Of Ledger
                string Prefix = txtPrefix.Text; //For Next Voucher Number  

                // The next number comes back for the prefix, and the box must hold an integer,
                // because the next line converts it with Convert.ToInt32 and throws otherwise.
                txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(Prefix));
                int No = Convert.ToInt32(txtInvNo.Text.ToString());
                // The number is formatted into the displayed invoice number, and the challan
                // number is set to the same text.
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(No);
                txtChallanNo.Text = txtInvoiceNo.Text.ToString(); 

                // Value2 and Value3 of the selected entry carry the values passed on to
                // Fill_CmbTax1; Value2 is parsed as an int and Value3 is used as a double.
                int gustype = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value2.ToString());
                double statecode = ((AmisysItem)cmbSales.SelectedItem).Value3;
                string matchcriteria;
                // The match criterion depends on the tax type text: "O" for "VAT" and "-" for
                // anything else, CST included.
                if (cmbtaxtype.Text == "VAT")
                {
                    matchcriteria = "O";
                }
                else
                {
                    matchcriteria = "-";
                }
                Fill_CmbTax1(gustype, statecode, matchcriteria);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Needs a selection in both cmbtaxtype and cmbInvType; if either is empty the cast yields
        /// null, the parse throws and the catch reports it, so the sales combo is not refilled.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int taxtypevalue = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                int commonid = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                fill_comboSales(taxtypevalue, commonid);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Refills the second tax combo for the chosen first tax, always with criterion "O", and
        /// then copies the chosen text into the grid.
        /// </summary>
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int gstype = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                string matchcriteria = "O";
                Fill_CmbTax2(gstype, matchcriteria);
                if (cmbTax1.Text != null)
                {
                    // The target is column 3 of the row 14 from the end; in a 20-row grid that is
                    // row 6. Adding or removing rows at the end of the grid moves this target.
                    dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Text.ToString();

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Puts the second tax's text into column 3 of the row 13 from the end, the row just after
        /// the one cmbTax1 writes; in a 20-row grid that is row 7.
        /// </summary>
        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbTax2.Text != null)
                {
                    dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ((AmisysItem)cmbTax2.SelectedItem).Text.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void label15_Click(object sender, EventArgs e)
        {

        }
        private void txtP_TextChanged(object sender, EventArgs e)
        {

        }
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        private void label13_Click(object sender, EventArgs e)
        {

        }
        private void label24_Click(object sender, EventArgs e)
        {

        }
        private void alstHaste_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the keyword list for intKeyNo 11 and copies the choice into txtDeliveryAt; unlike
        /// the transport and design handlers it leaves EnterKeyPressed unset and sends no Tab
        /// afterwards.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                AmisysItem SelectedItem;
                frmList MyList = new frmList();
                MyList.strKeyCode = "DeliveryAt";
                MyList.intKeyNo = 11;
                // As in the other KeyDown lists, a letter key A to Z becomes the list's starting
                // filter text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    MyList.InputText = e.KeyCode.ToString();

                }
                List<Keyword> objku = new List<Keyword>();
                objku = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> AItem = new List<AmisysItem>();
                for (int i = 0; i < objku.Count; i++)
                {
                    AItem.Add(new AmisysItem(objku[i].KeyValue__Z_KeyValue, objku[i].GrpNo__Z_GrpNo));

                }
                MyList.Myitems = AItem;
                // The list is placed at a fixed offset from gbContainer.
                MyList.X_Axis = gbContainer.Location.X + 640;
                MyList.Y_Axis = gbContainer.Location.Y + 65;
                MyList.W_Width = 320;
                MyList.H_Height = 350;
                MyList.ShowDialog();
                SelectedItem = MyList.SelItem;
                txtDeliveryAt.Text = SelectedItem.Text;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }



        }

        private void label23_Click(object sender, EventArgs e)
        {

        }

        private void txtItemRemarks_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Free quantity, discount and net amount keys all go through the shared KeyPressValidation
        /// filter, each passing its own text box by ref.
        /// </summary>
        private void txtFreeQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtFreeQty, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void TxtDiscPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref TxtDiscPer, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDiscAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtDiscAmt, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNetAt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtNetAt, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates on every text change, both typed and set from code, so each keystroke in
        /// the discount box updates the transaction amount.
        /// </summary>
        private void TxtDiscPer_TextChanged(object sender, EventArgs e)
        {
            try
            {
                CalculateTransactionAmt();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Setting txtRate from code, as alstItem_SelIndexChanged and cmbbatch_SelectedIndexChanged
        /// do, also runs this handler, so choosing an item or a batch recalculates the amount.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            try
            {
                CalculateTransactionAmt();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstItem_Load(object sender, EventArgs e)
        {

        }

   

        /// <summary>
        /// A new group clears the chosen item and every batch-based field, so values from an item
        /// of the old group are not kept; txtRate and txtstock are left as they were.
        /// </summary>
        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                alstItem.SelId = 0;
                alstItem.SelText = "";
                cmbbatch.Items.Clear();
                txtPacking.Text = "";
                // The expiry picker is reset to the current date and time because a DateTimePicker
                // always holds some date and cannot be left blank.
                dtpExpdate.Value = DateTime.Now;
                txtptr.Text = "";
                txtpts.Text = "";
                txtmrp.Text = "";
                txtNetAt.Text = "";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the batch entry dialog for the current item with PFlag "T", then reloads the batch
        /// combo once it closes so that a new batch can be picked at once.
        /// </summary>
        private void btnaddnewBatch_Click(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Item.BatchNew objsizenew = new ABM_6.Forms.Item.BatchNew();
                objsizenew.PItemId = alstItem.SelId;
                objsizenew.PFlag = "T";
                objsizenew.ShowDialog();
                // This refill uses alstItem.SelId directly and not SelectedItemId, so it follows
                // the picker's current selection.
                Fill_ComboBatch(alstItem.SelId);



            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Loads the chosen batch's record with the "P" argument and copies its packing, prices,
        /// expiry and sale rate into the line entry boxes.
        /// </summary>
        private void cmbbatch_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                // The entry's Value is read straight into a long and is used both as the id for
                // ReadItemNew and as the key for the stock summary.
                long Bid = ((AmisysItem)cmbbatch.SelectedItem).Value;
                ObjItem = Program.ObjItemDL.ReadItemNew(long.Parse(Bid.ToString()), "P");
                // The stock box shows the result of GetOpeningStockSummary for this batch.
                txtstock.Text = Program.ObjItemDL.GetOpeningStockSummary(Bid).ToString();
                txtPacking.Text = ObjItem.Packing__IM_Packing.ToString();
                // Purchase rate 4 goes to the MRP box, rate 2 to PTS and rate 3 to PTR.
                txtmrp.Text = ObjItem.PurchaseRate4__IM_PRate4.ToString(); 
                txtpts.Text = ObjItem.PurchaseRate2__IM_PRate2.ToString(); 
                txtptr.Text = ObjItem.PurchaseRate3__IM_PRate3.ToString();
                // The expiry date is turned into a string and parsed back with Convert.ToDateTime;
                // a text that does not parse throws, the catch reports it, and the rate boxes
                // below are not updated.
                dtpExpdate.Value = Convert.ToDateTime(ObjItem.ExpDate__IM_ExpDate.ToString());
                // Rate and net amount both start at sale rate 1; setting txtRate also triggers
                // CalculateTransactionAmt through txtRate_TextChanged.
                txtRate.Text = ObjItem.SaleRate1__IM_SRate1.ToString();
                txtNetAt.Text = ObjItem.SaleRate1__IM_SRate1.ToString(); 
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The two total rate boxes use the same KeyPressValidation filter as the other numeric
        /// boxes.
        /// </summary>
        private void txtTotalRate1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtTotalRate1, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTotalRate2_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtTotalRate2, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
      
}

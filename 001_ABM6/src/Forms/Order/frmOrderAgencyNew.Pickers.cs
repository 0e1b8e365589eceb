/*
 * Handles keyboard and value events for the agency order form, mostly keyword pickers. Each picker
 * handler loads one keyword group by number from Program.ObjKeywordDL, wraps each entry as a
 * Weldano.AmisysItem, shows a modal frmList placed relative to gbWork, writes the chosen text back
 * into its text box and sends a Tab. Setting txtBank to ADVANCE fills txtAdvAmt from AdavncePymt,
 * and BtnEdit_Click exchanges ObjInvoice.RefD and the amount with a frmCashAmt dialog. Grid,
 * number-only and date handlers constrain input, and every catch here formats the shared
 * LogMessage field, shows it and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Item;

using Weldano;
using IxveRix;

namespace ABM_6.Forms.Order
{
    public partial class frmOrderAgencyNew : Form
    {
        #region --- GridView Events ---
 
        /// <summary>
        /// Opens the keyword picker for group 16 when a key goes down in txtRemarks2 and puts the
        /// picked text into the box; the other picker handlers below follow the same steps with
        /// their own group number, box and dialog position.
        /// </summary>
        private void txtRemarks2_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Saved before the dialog opens so the box can be restored at the end if the
                // picker returns no text.
                string TxtToDisplay = txtRemarks2.Text.ToString();
                Weldano.AmisysItem selItem;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();

                frm.strKeyCode = "Remarks2";
                // The same number 16 is used again below in the FillList call, so the dialog's key
                // number and the loaded keyword group stay the same group.
                frm.intKeyNo = 16;
           

                // Key codes 65 to 90 are Keys.A to Keys.Z, so a letter press seeds the picker's
                // InputText with that letter; pressing k gives KeyCode K and InputText "K", upper
                // case whether or not Shift is held. Digits and other keys leave InputText unset.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                   
                }
               List<ABM6_Item.Keyword> LstKeyword = new List<ABM6_Item.Keyword>();
               // The whole group is read again on every key press; nothing is cached between
               // calls.
               LstKeyword = Program.ObjKeywordDL.FillList(16);
               List<Weldano.AmisysItem> WeldanoItemList = new List<Weldano.AmisysItem>();
               for (int i = 0; i < LstKeyword.Count; i++)
               {
                   // Each keyword becomes an AmisysItem built from its KeyValue__Z_KeyValue and
                   // GrpNo__Z_GrpNo, in list order; an empty group gives the dialog an empty list.
                   WeldanoItemList.Add(new Weldano.AmisysItem(LstKeyword[i].KeyValue__Z_KeyValue, LstKeyword[i].GrpNo__Z_GrpNo));                   
               }
               frm.Myitems = WeldanoItemList;

                // Position is an offset from gbWork's location, so with gbWork at (10, 20) this
                // list opens at (160, 140); each picker uses its own offsets to sit near its box.
                frm.X_Axis = gbWork.Location.X  + 150;
                frm.Y_Axis = gbWork.Location.Y + 120;

                frm.W_Width = 300;
                frm.H_Height = 350;
                // The dialog opens for every KeyDown that reaches this handler; this flag only
                // tells frmList whether that key was Enter.
                if (e.KeyCode==Keys.Return)//If Enter Key
                     frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                
                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has finished choosing.
                frm.ShowDialog();
                selItem = frm.SelItem;
                frm.Dispose();
                // The text the dialog returned overwrites the box, then a Tab is sent so focus
                // moves on to the next control.
                txtRemarks2.Text = selItem.Text;
                SendKeys.Send("{TAB}");

                // An empty pick does not clear the field: the text saved before the dialog is put
                // back, so a box that held some text keeps it when the list returns an empty item.
                if (txtRemarks2.Text.Length == 0)
                {
                    txtRemarks2.Text = TxtToDisplay.ToString();
                }
            }
            catch (Exception ex)
            {
                // The exception is not rethrown; the message, built as Err ~ form name ~ method
                // name() : message Source : source, is shown in a box and then written to the
                // exception log, and the handler simply ends.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }//txtRemarks2_KeyDown

        /// <summary>
        /// Same picker flow as txtRemarks2_KeyDown, for txtRemarks3 with keyword group 17.
        /// </summary>
        private void txtRemarks3_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string TxtToDisplay = txtRemarks3.Text.ToString();
                Weldano.AmisysItem selItem;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();

                frm.strKeyCode = "Remarks3";
                frm.intKeyNo = 17;
            
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> LstKeyword = new List<ABM6_Item.Keyword>();
                LstKeyword = Program.ObjKeywordDL.FillList(17);
                List<Weldano.AmisysItem> WeldanoItemList = new List<Weldano.AmisysItem>();
                for (int i = 0; i < LstKeyword.Count; i++)
                {
                    WeldanoItemList.Add(new Weldano.AmisysItem(LstKeyword[i].KeyValue__Z_KeyValue, LstKeyword[i].GrpNo__Z_GrpNo));                   
                }
                frm.Myitems = WeldanoItemList;

                // An X offset of 570 places this list to the right of the Remarks2 list, which
                // uses 150, at the same Y offset of 120.
                frm.X_Axis = gbWork.Location.X + 570;
                frm.Y_Axis = gbWork.Location.Y + 120;

                frm.W_Width = 300;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Return)//If Enter Key
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                selItem = frm.SelItem;
                frm.Dispose();
                txtRemarks3.Text = selItem.Text;
                SendKeys.Send("{TAB}");

                if (txtRemarks3.Text.Length == 0)
                {
                    txtRemarks3.Text = TxtToDisplay.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }//txtRemarks3_KeyDown   

        //txtItemRemarks_KeyDown
        private void txtItemRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Picker for txtItemRemarks with keyword group 18; like the txtItemRemarks2 and
                // txtSize pickers it opens lower (Y offset 240) and smaller (250 by 320) than the
                // other pickers.
                string TxtToDisplay = txtItemRemarks.Text.ToString();
                Weldano.AmisysItem selItem;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();

                frm.strKeyCode = "ItemRemarks";
                frm.intKeyNo = 18;
                               
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                    
                }
                List<ABM6_Item.Keyword> LstKeyword = new List<ABM6_Item.Keyword>();
                LstKeyword = Program.ObjKeywordDL.FillList(18);
                List<Weldano.AmisysItem> WeldanoItemList = new List<Weldano.AmisysItem>();
                for (int i = 0; i < LstKeyword.Count; i++)
                {
                    WeldanoItemList.Add(new Weldano.AmisysItem(LstKeyword[i].KeyValue__Z_KeyValue, LstKeyword[i].GrpNo__Z_GrpNo));                   
                }
                frm.Myitems = WeldanoItemList;

                frm.X_Axis = gbWork.Location.X +280;
                frm.Y_Axis = gbWork.Location.Y + 240;

                frm.W_Width = 250;
                frm.H_Height = 320;
                if (e.KeyCode == Keys.Return)//If Enter Key
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                selItem = frm.SelItem;
                frm.Dispose();
                txtItemRemarks.Text = selItem.Text;
                SendKeys.Send("{TAB}");

                if (txtItemRemarks.Text.Length == 0)
                {
                    txtItemRemarks.Text = TxtToDisplay.ToString();
                }
                

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }//txtItemRemarks_KeyDown

        private void cmbTypeDis_SelectedIndexChanged(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Picker for txtBank with keyword group 19; the chosen text also drives
        /// txtBank_TextChanged, which fills or clears txtAdvAmt.
        /// </summary>
        private void txtBank_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string TxtToDisplay = txtBank.Text.ToString();
                Weldano.AmisysItem selItem;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();

                frm.strKeyCode = "Bank";
                frm.intKeyNo = 19;
           
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                    
                }
                List<ABM6_Item.Keyword> LstKeyword = new List<ABM6_Item.Keyword>();
                LstKeyword = Program.ObjKeywordDL.FillList(19);
                List<Weldano.AmisysItem> WeldanoItemList = new List<Weldano.AmisysItem>();
                for (int i = 0; i < LstKeyword.Count; i++)
                {
                    WeldanoItemList.Add(new Weldano.AmisysItem(LstKeyword[i].KeyValue__Z_KeyValue, LstKeyword[i].GrpNo__Z_GrpNo));                   
                }
                frm.Myitems = WeldanoItemList;

                frm.X_Axis = gbWork.Location.X + 640;
                frm.Y_Axis = gbWork.Location.Y + 120;

                frm.W_Width = 300;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Return)//If Enter Key
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                selItem = frm.SelItem;
                frm.Dispose();
                // Assigning Text raises txtBank_TextChanged when the value differs, so picking
                // ADVANCE fills txtAdvAmt and picking anything else empties it.
                txtBank.Text = selItem.Text;
                SendKeys.Send("{TAB}");

                if (txtBank.Text.Length == 0)
                {
                    // Restoring the saved text also goes through txtBank_TextChanged, so txtAdvAmt
                    // follows the restored value.
                    txtBank.Text = TxtToDisplay.ToString();
                }
              
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }//txtBank_KeyDown

        /// <summary>
        /// Picker for txtdestination using keyword group 11 under key code DeliveryAt;
        /// txtfrom_KeyDown opens the same group at a slightly different position.
        /// </summary>
        private void txtdestination_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string TxtToDisplay = txtdestination.Text.ToString();
                Weldano.AmisysItem selItem;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();

                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11;
                
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                   
                }
                List<ABM6_Item.Keyword> LstKeyword = new List<ABM6_Item.Keyword>();
                LstKeyword = Program.ObjKeywordDL.FillList(11);
                List<Weldano.AmisysItem> WeldanoItemList = new List<Weldano.AmisysItem>();
                for (int i = 0; i < LstKeyword.Count; i++)
                {
                    WeldanoItemList.Add(new Weldano.AmisysItem(LstKeyword[i].KeyValue__Z_KeyValue, LstKeyword[i].GrpNo__Z_GrpNo));                   
                }
                frm.Myitems = WeldanoItemList;

                frm.X_Axis = gbWork.Location.X + 690;
                frm.Y_Axis = gbWork.Location.Y + 60;

                frm.W_Width = 300;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Return)//If Enter Key
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                selItem = frm.SelItem;
                frm.Dispose();
                txtdestination.Text = selItem.Text;
                SendKeys.Send("{TAB}");

                if (txtdestination.Text.Length == 0)
                {
                    txtdestination.Text = TxtToDisplay.ToString();
                }
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }//txtdestination_KeyDown

        private void txtRemarks_KeyPress(object sender, KeyPressEventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// Keeps txtAdvAmt tied to the bank text; the comparison is exact and case-sensitive, so
        /// only the text ADVANCE shows AdavncePymt, while advance, ADVANCE with spaces or any other
        /// value empties the amount.
        /// </summary>
        private void txtBank_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtBank.Text == "ADVANCE")
                {
                   
                    txtAdvAmt.Text = AdavncePymt.ToString();
                }

                else
                {                  
                    // Outside ADVANCE the amount box is left empty rather than set to 0.
                    txtAdvAmt.Text = "";
                }
                
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets the user edit the advance references when the bank is ADVANCE; for any other bank
        /// text the handler only writes its start and end log lines.
        /// </summary>
        private void BtnEdit_Click(object sender, EventArgs e)
        {
            try
            {
             
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (txtBank.Text == "ADVANCE")
                {
                    Voucher.frmCashAmt frm = new Voucher.frmCashAmt();
                    // The existing reference list is handed over only when it holds entries;
                    // otherwise frmCashAmt keeps whatever lstRefD it starts with.
                    if (ObjInvoice.RefD != null)
                    {
                        if (ObjInvoice.RefD.Count > 0)
                        {
                            frm.lstRefD = ObjInvoice.RefD;
                        }
                    }
                 
                    // New passes the AdavncePymt total, Edit passes the invoice id and the amount
                    // currently in txtAdvAmt; any other SaveFlag sends neither, only the Type
                    // below.
                    if (SaveFlag == "New")
                    {
                        frm.SaveFlag = "New";
                        if (txtBank.Text == "ADVANCE")
                        {
                            frm.TotalAmt = AdavncePymt;
                        }
                    }
                    else if (SaveFlag == "Edit")
                    {
                        frm.SaveFlag = "Edit";
                        // InvoiceId goes through ToString and long.Parse, so a value that does not
                        // read as a whole number throws here and the catch reports it before the
                        // dialog opens.
                        frm.Id = long.Parse(InvoiceId.ToString());
                        frm.TotalAmt = Convert.ToDouble(txtAdvAmt.Text.ToString());
                    }
                    frm.Type = "OA";
                    frm.ShowDialog();
                    // The dialog's list replaces ObjInvoice.RefD after it closes, so references
                    // edited in frmCashAmt become the invoice's references.
                    ObjInvoice.RefD = frm.lstRefD;
                    // With at least one reference the dialog's TotalAmt becomes the advance
                    // amount, so a total of 2500 shows as 2500; with none the box is set to 0.
                    if (frm.lstRefD.Count > 0)
                    {
                        double tamt = frm.TotalAmt;
                        txtAdvAmt.Text = tamt.ToString();
                    }

                    else
                    {
                        txtAdvAmt.Text = "0";
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //chkPrintPreview_CheckedChanged
        private void chkPrintPreview_CheckedChanged(object sender, EventArgs e)
        {
        }  //chkPrintPreview_CheckedChanged

        //txtfrom_KeyDown
        private void txtfrom_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Picker for txtfrom, sharing keyword group 11 and key code DeliveryAt with
                // txtdestination; only the offsets (680, 90) differ.
                string TxtToDisplay = txtfrom.Text.ToString();
                Weldano.AmisysItem selItem;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();

                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11;
              
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                  
                }
                List<ABM6_Item.Keyword> LstKeyword = new List<ABM6_Item.Keyword>();
                LstKeyword = Program.ObjKeywordDL.FillList(11);
                List<Weldano.AmisysItem> WeldanoItemList = new List<Weldano.AmisysItem>();
                for (int i = 0; i < LstKeyword.Count; i++)
                {
                    WeldanoItemList.Add(new Weldano.AmisysItem(LstKeyword[i].KeyValue__Z_KeyValue, LstKeyword[i].GrpNo__Z_GrpNo));                   
                }
                frm.Myitems = WeldanoItemList;

                frm.X_Axis = gbWork.Location.X+680;
                frm.Y_Axis = gbWork.Location.Y + 90;

                frm.W_Width = 300;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Return)//If Enter Key
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                selItem = frm.SelItem;
                frm.Dispose();
                txtfrom.Text = selItem.Text;
                SendKeys.Send("{TAB}");

                if (txtfrom.Text.Length == 0)
                {
                    txtfrom.Text = TxtToDisplay.ToString();
                }              
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }//txtfrom_KeyDown

        //txtItemRemarks2_KeyDown  
        private void txtItemRemarks2_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Picker for txtItemRemarks2 with keyword group 20, placed between the ItemRemarks
                // and Size lists at X offset 410.
                string TxtToDisplay = txtItemRemarks2.Text.ToString();
                Weldano.AmisysItem selItem;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();

                frm.strKeyCode = "ItemRemarks2";
                frm.intKeyNo = 20;


               
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();                    
                }

                List<ABM6_Item.Keyword> LstKeyword = new List<ABM6_Item.Keyword>();
                LstKeyword = Program.ObjKeywordDL.FillList(20);
                List<Weldano.AmisysItem> WeldanoItemList = new List<Weldano.AmisysItem>();
                for (int i = 0; i < LstKeyword.Count; i++)
                {
                    WeldanoItemList.Add(new Weldano.AmisysItem(LstKeyword[i].KeyValue__Z_KeyValue, LstKeyword[i].GrpNo__Z_GrpNo));                   
                }
                frm.Myitems = WeldanoItemList;


                frm.X_Axis = gbWork.Location.X + 410;
                frm.Y_Axis = gbWork.Location.Y + 240;

                frm.W_Width = 250;
                frm.H_Height = 320;
                if (e.KeyCode == Keys.Return)//If Enter Key
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                selItem = frm.SelItem;
                frm.Dispose();
                txtItemRemarks2.Text = selItem.Text;
                SendKeys.Send("{TAB}");

                if (txtItemRemarks2.Text.Length == 0)
                {
                    txtItemRemarks2.Text = TxtToDisplay.ToString();
                }
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }//txtItemRemarks2_KeyDown

        //txtSize_KeyDown
        private void txtSize_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Picker for txtSize with keyword group 21, the rightmost of the lower pickers at
                // X offset 540.
                string TxtToDisplay = txtSize.Text.ToString();
                Weldano.AmisysItem selItem;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();

                frm.strKeyCode = "Size";
                frm.intKeyNo = 21;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                  
                }

                List<ABM6_Item.Keyword> LstKeyword = new List<ABM6_Item.Keyword>();
                LstKeyword = Program.ObjKeywordDL.FillList(21);
                List<Weldano.AmisysItem> WeldanoItemList = new List<Weldano.AmisysItem>();
                for (int i = 0; i < LstKeyword.Count; i++)
                {
                    WeldanoItemList.Add(new Weldano.AmisysItem(LstKeyword[i].KeyValue__Z_KeyValue, LstKeyword[i].GrpNo__Z_GrpNo));                   
                }
                frm.Myitems = WeldanoItemList;


                frm.X_Axis = gbWork.Location.X + 540;
                frm.Y_Axis = gbWork.Location.Y + 240;

                frm.W_Width = 250;
                frm.H_Height = 320;
                if (e.KeyCode == Keys.Return)//If Enter Key
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                selItem = frm.SelItem;
                frm.Dispose();
                txtSize.Text = selItem.Text;
                SendKeys.Send("{TAB}");

                if (txtSize.Text.Length == 0)
                {
                    txtSize.Text = TxtToDisplay.ToString();
                }
            
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }//txtSize_KeyDown

        private void obbeNix1_Load(object sender, EventArgs e)
        {

        }
        //alstCustParty_KeyPress
        private void alstCustParty_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in alstCustParty moves focus on by sending Tab; other keys pass through
            // unchanged because e.Handled is never set here.
            try
            {
                if (e.KeyChar == (char)13)//If Enter Key
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }//alstCustParty_KeyPress

        /// <summary>
        /// Chooses the KeyPress filter for the grid's editing control each time a cell editor is
        /// shown.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // The cell being edited decides the filter, through its column and row and the
                // value in column 10 of the same row.
                DataGridViewCell oCell = dataGridView1.CurrentCell;
                int rows = dataGridView1.Rows.Count;
                int iColumn = oCell.ColumnIndex;
                int iRow = oCell.RowIndex;
                // Removing a handler that was never attached does nothing, so both removals are
                // harmless on the first edit and each editor ends with at most one of the two
                // filters.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
               

                if (iColumn == 34 || iRow == rows - 1 || dataGridView1[10, iRow].Value.ToString() != "I")
                {
                    if (iColumn == 3)
                    {
                        // The handler is added with += each time an editor is shown; the grid
                        // reuses its editing control, so handlers from earlier cells are removed
                        // above first.
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (iColumn == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                   
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }//dataGridView1_EditingControlShowing
   

        #region --- Customer/Supplier detail ---

        private void label35_Click(object sender, EventArgs e)
        {

        }


        private void alstcust2_SelIndexChanged()
        {

        }

        private void alstcust2_ShowList()
        {

        }
        /// <summary>
        /// Sets where the alstcust2 list opens, at the same offsets and size as the Remarks2
        /// picker, and fills it with the accounts of the customer group.
        /// </summary>
        private void alstcust2_ShowList_1()
        {
            try
            {
                alstcust2.X_Axis = gbWork.Location.X + 150;
                alstcust2.Y_Axis = gbWork.Location.Y + 150;

                alstcust2.W_Width = 300;
                alstcust2.H_Height = 350;
                // The customer group number is passed as text, and the account list is fetched
                // again every time this runs.
                alstcust2.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpCustomer.ToString());

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ---- Customer/Supplier Detail ---



        #region --- Text Box Events ---
        /// <summary>
        /// Invoice only allow numbers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Allows digits 0 to 9 and Backspace (char 8); any other typed character, such as a
            // letter, minus sign or dot, is marked handled so it never reaches the box. Typing 4,
            // x, 7 leaves 47.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }
        #endregion

        private void dtpEntryDate_ValueChanged(object sender, EventArgs e)
        {
            // Every change of the entry date copies it to the invoice date, overwriting any
            // invoice date chosen earlier.
            dtpInvoiceDate.Value = dtpEntryDate.Value;
        }

        //frmOrderAgencyNew_FormClosed
        private void frmOrderAgencyNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Zeroes the customer, item, supplier and agent ids held in Program.oGlobal when this
            // form closes.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // Replaces the closed instance in Program.frmZOrderSalesNew with a new, not yet shown
            // frmOrderAgencyNew, so code that uses that field next gets a fresh form.
            Program.frmZOrderSalesNew = new frmOrderAgencyNew();
        }
    }
}

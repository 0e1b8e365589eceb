/*
 * Copies values from the item input controls into fixed column positions of dataGridView1, either
 * as a new row or over an existing row, and reads row or record values back into those controls.
 * AddItem and AddItem1 choose the work from two shared string fields: SaveFlag must be "New" or
 * "Edit", and Flag picks insert ("N") or overwrite ("E"). The methods ending in "1" use the second
 * set of controls (txtPcs1, txtRate1, alstItem1, alstWorker1 and others), while the others use the
 * first set. The edit methods that finish set Flag back to "N", so the next add inserts again.
 * Every method here catches any exception, shows it and writes it to Program.oGlobal.objLog, so a
 * failure part way through can leave a row partly written.
 */
using ABM6_Challan;
using ABM6_Challan.Defination;

using ABM6_Item;

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using ObbeNix;
using Weldano;

namespace ABM_6.Forms.Process
{
    public partial class frmjobworkOutForPackingNew : Form
    {
        #region private methods

        #region SetItemCalculation
        /// <summary>
        /// Adds a row from the second set of controls. It asks about a duplicate item and about
        /// zero values, puts blank pieces or rate to "0", and inserts the row just after the rows
        /// whose column 10 is "I". It then fills about twenty columns and puts the amount, pieces ×
        /// rate, in column 35.
        /// </summary>
        public void SetAddItemNew1()
        {
            try
            {
                int i;
                // Id starts at 1 and goes up by one for each "I" row, so with no "I" rows the new
                // row goes to index 1. With three "I" rows it goes to index 4.
                int Id = 1;
                // Set to "T" when any "I" row already holds the selected item. The loop keeps
                // going after a match, so several matches give only one prompt.
                string str = "";
                int ch = dataGridView1.Rows.Count;
                for (int row1 = 0; row1 < ch; row1++)
                {
                    // Rows with a null or empty column 10 are skipped, so rows without that marker
                    // never count as duplicates.
                    if (dataGridView1[10, row1].Value != null && dataGridView1[10, row1].Value.ToString() != "")
                    {
                        if (dataGridView1[10, row1].Value.ToString() == "I")
                        {
                            // The item id in column 21 is compared as text with alstItem1.SelId
                            // turned into a string.
                            if (dataGridView1[21, row1].Value.ToString() == alstItem1.SelId.ToString())
                            {
                                str = "T";
                            }
                        }
                    }
                }
                // Any answer except No keeps the duplicate. No moves focus to alstWorker1 and
                // leaves the grid unchanged.
                if (str.ToString() == "T")
                {
                    DialogResult dresult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dresult != DialogResult.No)
                    {
                    }
                    else
                    {
                        alstWorker1.Focus();
                        return;
                    }
                }
                if (txtPcs1.Text.ToString() == "")
                {
                    txtPcs1.Text = "0";
                }
                if (txtRate1.Text == "")
                {
                    txtRate1.Text = "0";
                }
                // The question comes up if either pieces or rate is zero or less. Yes keeps the
                // values, so the row can end up with an amount of 0. No moves focus to alstItem1.
                if (Convert.ToDouble(txtPcs1.Text.ToString()) <= 0 || Convert.ToDouble(txtRate1.Text.ToString()) <= 0)
                {
                    DialogResult dresult = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dresult != DialogResult.No)
                    {
                    }
                    else
                    {
                        alstItem1.Focus();
                        return;
                    }
                }
                // This count has no null guard, so every row must have a value in column 10 here.
                // Otherwise the catch stops the add before any row is inserted.
                for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        Id++;
                    }
                }
                // Rows.Insert needs Id to be no more than Rows.Count. A larger index throws before
                // anything is written.
                dataGridView1.Rows.Insert(Id, 1);
                // Column 0 gets the insert index, so the serial shown equals the row's position.
                // For example, rows 0 to 2 with two "I" rows give Id 3 at index 3.
                dataGridView1[0, Id].Value = Id;
                dataGridView1[27, Id].Value = txtSrNo1.Text.ToString();
                dataGridView1[1, Id].Value = alstWorker.SelId;
                dataGridView1[2, Id].Value = alstWorker1.SelId;
                dataGridView1[3, Id].Value = alstWorker1.SelText.ToString();
                // Column 23 is cleared for rows from the second set of controls. SetAddItemEdit
                // fills it from txtRemarkMini instead.
                dataGridView1[23, Id].Value = "";
                // Marking the row "I" makes later counts and duplicate checks include it.
                dataGridView1[10, Id].Value = "I";
                dataGridView1[20, Id].Value = "T";
                dataGridView1[16, Id].Value = txtIMId1.Text.ToString();
                dataGridView1[17, Id].Value = txtJobNo1.Text.ToString();
                dataGridView1[18, Id].Value = dtpjobDate1.Value.ToShortDateString();
                dataGridView1[21, Id].Value = alstItem1.SelId.ToString();
                dataGridView1[22, Id].Value = alstItem1.SelText.ToString();
                dataGridView1[24, Id].Value = txtTotalQty1.Text.ToString();
                dataGridView1[25, Id].Value = txtRcvdQty1.Text.ToString();
                dataGridView1[26, Id].Value = txtPendingQty1.Text.ToString();
                // The pieces value goes into both column 28 and column 33.
                dataGridView1[28, Id].Value = txtPcs1.Text.ToString();
                dataGridView1[30, Id].Value = txtItemRemarks1.Text.ToString();
                dataGridView1[31, Id].Value = "P";
                dataGridView1[33, Id].Value = txtPcs1.Text.ToString();
                dataGridView1[34, Id].Value = txtRate1.Text.ToString();
                double Pcs = Convert.ToDouble(txtPcs1.Text);
                double Rate;
                if (txtRate1.Text.ToString() != "")
                {
                    Rate = Convert.ToDouble(txtRate1.Text);
                }
                else
                {
                    Rate = 0;
                }
                // For example, 12 pieces at rate 4.5 give 54, stored as the text "54" in column
                // 35.
                double Amt = Pcs * Rate;
                dataGridView1[35, Id].Value = Amt.ToString();
                // The preview image in pictureBox1 is stored in the grid's last column, whatever
                // the column count is.
                dataGridView1[dataGridView1.Columns.Count - 1, Id].Value = pictureBox1.Image;
                // The new row's first cell becomes current, so the grid scrolls to it and later
                // reads of CurrentRow point at it.
                dataGridView1.CurrentCell = dataGridView1[0, Id];
            }
            catch (Exception ex)
            {
                // The message reads as "Err ~ <form name> ~  <method>()  :   <message> Source :
                // <source>". It is shown to the user and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        /// <summary>
        /// An older add path using the first set of controls, with group, item and design lists. It
        /// checks for duplicates against column 4, stores pieces, rate and amount as doubles
        /// instead of text, writes lowercase "p" in column 31, and puts the item remarks in column
        /// 21.
        /// </summary>
        public void SetAddItemNewOld()
        {
            try
            {
                int i;
                int Id = 1;
                int ch = dataGridView1.Rows.Count;
                for (int row1 = 0; row1 <= ch - 1; row1++)
                {
                    // This loop has no null guard, so every row must hold a value in column 10
                    // before the add can go on.
                    if (dataGridView1[10, row1].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, row1].Value.ToString() == alstItem.SelId.ToString())
                        {
                            // The question is asked once for each matching row. Two existing rows
                            // with the same item mean answering Yes twice.
                            DialogResult dresult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (dresult != DialogResult.No)
                            {
                            }
                            else return;
                        }
                    }
                }

                // This conversion runs before the blank-to-zero defaults further down, so txtPcs
                // and txtRate must already hold numbers here.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dresult = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dresult != DialogResult.No)
                    {
                    }
                    else return;
                }
                for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        Id++;
                    }
                }
                // The placement rule is the same as in SetAddItemNew1: one index past the count of
                // "I" rows, starting from 1.
                dataGridView1.Rows.Insert(Id, 1);
                dataGridView1[0, Id].Value = Id;
                dataGridView1[2, Id].Value = alstGrpItem.SelId.ToString();
                dataGridView1[3, Id].Value = alstGrpItem.SelText.ToString();
                dataGridView1[4, Id].Value = alstItem.SelId;
                dataGridView1[5, Id].Value = alstItem.SelText;
                dataGridView1[6, Id].Value = alstDesign.SelId;
                dataGridView1[7, Id].Value = alstDesign.SelText;
                dataGridView1[10, Id].Value = "I";
                // A blank pieces box becomes "0" and a blank rate box becomes "0.0". Both are
                // written back to the text boxes before being parsed into the grid.
                if (txtPcs.Text != "")
                { }
                else
                {
                    txtPcs.Text = "0";
                }
                // The value is stored as a double, not as the text in the box.
                dataGridView1[28, Id].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[31, Id].Value = "p".ToString();
                dataGridView1[33, Id].Value = double.Parse(txtPcs.Text.ToString());
                if (txtRate.Text != "")
                { }
                else
                {
                    txtRate.Text = "0.0";
                }
                dataGridView1[34, Id].Value = double.Parse(txtRate.Text);
                double Pcs = Convert.ToDouble(txtPcs.Text);
                double Rate = Convert.ToDouble(txtRate.Text);
                double Amt = Pcs * Rate;
                dataGridView1[35, Id].Value = Amt;
                dataGridView1[21, Id].Value = txtItemRemarks.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Overwrites row IntRow with values from the first set of controls. Columns 0 and 27 both
        /// get the row index, and the group columns come from alstItem's group and not from
        /// alstGrpItem. The row is not moved and no duplicate check is made.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                // IntRow must already point at an existing row. An index out of range throws on
                // the first write and goes to the catch.
                int Id = IntRow;
                int ch = dataGridView1.Rows.Count;
                // A Yes here only lets a zero rate through, because zero pieces are rejected just
                // after. Pieces 0 with rate 5 asks, then refuses. Pieces 3 with rate 0 and Yes
                // saves an amount of 0.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dresult = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dresult != DialogResult.No)
                    {
                    }
                    else return;
                }
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }
                dataGridView1[0, Id].Value = Id;
                dataGridView1[27, Id].Value = Id;
                dataGridView1[1, Id].Value = alstWorker.SelId;
                dataGridView1[2, Id].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, Id].Value = alstItem.SelGroup.ToString();
                dataGridView1[10, Id].Value = "I";
                dataGridView1[21, Id].Value = alstItem.SelId.ToString();
                dataGridView1[22, Id].Value = alstItem.SelText.ToString();
                dataGridView1[23, Id].Value = txtRemarkMini.Text.ToString();
                dataGridView1[28, Id].Value = txtPcs.Text.ToString();
                dataGridView1[29, Id].Value = txtTmtrs.Text.ToString();
                dataGridView1[30, Id].Value = txtItemRemarks.Text.ToString();
                dataGridView1[31, Id].Value = "P";
                dataGridView1[33, Id].Value = txtPcs.Text.ToString();
                dataGridView1[34, Id].Value = txtRate.Text.ToString();
                double Pcs = Convert.ToDouble(txtPcs.Text);
                double Rate;
                if (txtRate.Text.ToString() != "")
                {
                    Rate = Convert.ToDouble(txtRate.Text);
                }
                else
                {
                    Rate = 0;
                }
                double Amt = Pcs * Rate;
                dataGridView1[35, Id].Value = Amt.ToString();
                dataGridView1[dataGridView1.Columns.Count - 1, Id].Value = pictureBox1.Image;
                // Flag goes back to "N", so the next AddItem inserts instead of overwriting.
                // alstGrpItem is enabled again.
                Flag = "N";
                alstGrpItem.Enabled = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Overwrites row IntRow with the same columns SetAddItemNew1 writes from the second set of
        /// controls. It has no duplicate check and no blank-to-zero default. At the end it selects
        /// the row, sets Flag back to "N" and changes the button caption back to "&amp;Add".
        /// </summary>
        public void SetAddItemEdit1()
        {
            try
            {
                int Id = IntRow;
                int ch = dataGridView1.Rows.Count;
                if (Convert.ToDouble(txtPcs1.Text.ToString()) <= 0 || Convert.ToDouble(txtRate1.Text.ToString()) <= 0)
                {
                    DialogResult dresult = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dresult != DialogResult.No)
                    {
                    }
                    else return;
                }
                dataGridView1[0, Id].Value = Id;
                dataGridView1[27, Id].Value = txtSrNo1.Text.ToString();
                dataGridView1[1, Id].Value = alstWorker.SelId;
                dataGridView1[2, Id].Value = alstWorker1.SelId;
                dataGridView1[3, Id].Value = alstWorker1.SelText.ToString();
                dataGridView1[23, Id].Value = "";
                dataGridView1[10, Id].Value = "I";
                dataGridView1[20, Id].Value = "T";
                dataGridView1[16, Id].Value = txtIMId1.Text.ToString();
                dataGridView1[17, Id].Value = txtJobNo1.Text.ToString();
                dataGridView1[18, Id].Value = dtpjobDate1.Value.ToShortDateString();
                dataGridView1[21, Id].Value = alstItem1.SelId.ToString();
                dataGridView1[22, Id].Value = alstItem1.SelText.ToString();
                dataGridView1[24, Id].Value = txtTotalQty1.Text.ToString();
                dataGridView1[25, Id].Value = txtRcvdQty1.Text.ToString();
                dataGridView1[26, Id].Value = txtPendingQty1.Text.ToString();
                dataGridView1[28, Id].Value = txtPcs1.Text.ToString();
                dataGridView1[30, Id].Value = txtItemRemarks1.Text.ToString();
                dataGridView1[31, Id].Value = "P";
                dataGridView1[33, Id].Value = txtPcs1.Text.ToString();
                dataGridView1[34, Id].Value = txtRate1.Text.ToString();
                double Pcs = Convert.ToDouble(txtPcs1.Text);
                double Rate;
                if (txtRate1.Text.ToString() != "")
                {
                    Rate = Convert.ToDouble(txtRate1.Text);
                }
                else
                {
                    Rate = 0;
                }
                double Amt = Pcs * Rate;
                dataGridView1[35, Id].Value = Amt.ToString();
                dataGridView1[dataGridView1.Columns.Count - 1, Id].Value = pictureBox1.Image;
                dataGridView1.CurrentCell = dataGridView1[0, Id];
                // After an overwrite, the form goes back to insert mode and the button shows
                // "&Add" again.
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region "1.AddItem  Common Code"

        /// <summary>
        /// Runs an add from the first set of controls, but only when alstItem has text. It sends
        /// "N" to SetAddItemNew and "E" to SetAddItemEdit. If SaveFlag or Flag holds any other
        /// value, nothing happens.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                    return;
                }
                if (SaveFlag == "New" || SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        SetAddItemNew();
                    }
                    else if (Flag == "E")
                    {
                        SetAddItemEdit();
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
        /// Uses the same dispatch as AddItem for the second set of controls. It does not check for
        /// empty item text.
        /// </summary>
        public void AddItem1(long Id)
        {
            try
            {
                if (SaveFlag == "New" || SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        SetAddItemNew1();
                    }
                    else if (Flag == "E")
                    {
                        SetAddItemEdit1();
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
        #endregion
        #region "2.Clear_GridTextBoxes  Common Code"
        /// <summary>
        /// Empties the first set of controls and moves focus to alstItem. It shows the NoPreview
        /// resource with an empty ImageLocation and changes the button caption back to "&amp;Add".
        /// Flag is left as it is.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtPcs.Text = "";
                txtMeterQty.Text = "";
                txtPcsR.Text = "";
                alstItem.Clear();
                txtTmtrs.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";

                txtcut.Text = "";
                alstItem.Focus();
                txtRemarkMini.Text = "";
                pictureBox1.Image = Properties.Resources.NoPreview;
                pictureBox1.ImageLocation = "";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Empties the second set of controls. alstWorker1 is reset by setting SelId to 0 and
        /// SelText to empty rather than with Clear. Focus does not move.
        /// </summary>
        public void Clear_GridTextBoxes1()
        {
            try
            {
                txtPcs1.Text = "";
                alstItem1.Clear();
                txtRate1.Text = "";
                txtItemRemarks1.Text = "";
                txtJobNo1.Text = "";
                txtTotalQty1.Text = "";
                txtRcvdQty1.Text = "";
                txtPendingQty1.Text = "";
                alstWorker1.SelId = 0;
                alstWorker1.SelText = "";
                pictureBox1.Image = Properties.Resources.NoPreview;
                pictureBox1.ImageLocation = "";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region "3.FillItemGV  Common Code"
        /// <summary>
        /// Function To Fill Item GV
        /// </summary>
        public void FillItemGV(long Id)
        {
            // This path uses a narrower column layout than the SetAddItem methods: item id in
            // column 3, pieces in 7, rate in 8, amount in 9 and remarks in 10. The grid is held to
            // at most 23 rows.
            try
            {
                int row = 0;
                int i, j, k;
                double Pcs, Rate, Amt;

                if (SaveFlag == "New")
                {
                    // An item must be chosen in "New" mode. The "Edit" branch below has no such
                    // check.
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstItem.Focus();
                        return;

                    }
                    if (Flag == "N")
                    {
                        j = dataGridView1.Rows.Count;
                        row = 0;
                        while (row < j)
                        {
                            // Column 3 of every row is parsed as an integer. A null or non-numeric
                            // cell throws and goes to the catch.
                            k = int.Parse(dataGridView1[3, row].Value.ToString());
                            if (k == alstItem.SelId)
                            {
                                MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                            row += 1;
                        }
                        //***Validation
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        row = dataGridView1.Rows.Count;
                        // The limit is reached when Rows.Count is 23 or more, so a grid with 22
                        // rows still accepts one more. When refused, only a message is shown and
                        // the method returns normally.
                        if (row > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            // The serial is the index plus one, so the row added at index 4 is
                            // numbered 5.
                            dataGridView1[0, row].Value = (int)row + 1;
                            dataGridView1[1, row].Value = alstGrpItem.SelId.ToString();
                            dataGridView1[2, row].Value = alstGrpItem.SelText.ToString();
                            dataGridView1[3, row].Value = alstItem.SelId;
                            dataGridView1[4, row].Value = alstItem.SelText;
                            dataGridView1[5, row].Value = alstDesign.SelId;
                            dataGridView1[6, row].Value = alstDesign.SelText;
                            // In this branch pieces are stored as a double. The other branches
                            // store the text as typed.
                            dataGridView1[7, row].Value = Convert.ToDouble(txtPcs.Text.ToString());
                            dataGridView1[8, row].Value = Convert.ToDouble(txtRate.Text);
                            Pcs = Convert.ToDouble(txtPcs.Text);
                            Rate = Convert.ToDouble(txtRate.Text);
                            Amt = Pcs * Rate;
                            dataGridView1[9, row].Value = Amt;
                            dataGridView1[10, row].Value = txtRemarks.Text;
                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // The target row comes from the serial in column 0 of the current row,
                        // minus one, so serial 5 means index 4. A current row must exist.
                        row = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        row = row - 1;
                        // Serial 24 or higher is refused, so the same 23-row limit applies when
                        // overwriting.
                        if (row > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, row].Value = (int)row + 1;
                            dataGridView1[1, row].Value = alstGrpItem.SelId.ToString();
                            dataGridView1[2, row].Value = alstGrpItem.SelText.ToString();
                            dataGridView1[3, row].Value = alstItem.SelId;
                            dataGridView1[4, row].Value = alstItem.SelText;
                            dataGridView1[5, row].Value = alstDesign.SelId;
                            dataGridView1[6, row].Value = alstDesign.SelText;
                            dataGridView1[7, row].Value = txtPcs.Text.ToString();
                            dataGridView1[8, row].Value = Convert.ToDouble(txtRate.Text);
                            Pcs = Convert.ToDouble(txtPcs.Text);
                            Rate = Convert.ToDouble(txtRate.Text);
                            Amt = Pcs * Rate;
                            dataGridView1[9, row].Value = Amt;
                            dataGridView1[10, row].Value = txtRemarks.Text;
                            Flag = "N";
                        }
                    }
                }
                // This is a separate if, not an else, but SaveFlag cannot be both values, so at
                // most one block runs. The "N" branch here does not write remarks to column 10.
                if (SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        j = dataGridView1.Rows.Count;
                        row = 0;
                        while (row < j)
                        {
                            k = int.Parse(dataGridView1[3, row].Value.ToString());
                            if (k == alstItem.SelId)
                            {
                                MessageBox.Show("Item Already Exist..");
                                return;
                            }
                            row += 1;
                        }
                        //***Validation
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs Must be greater then zero");
                            return;
                        }
                        row = dataGridView1.Rows.Count;
                        if (row > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, row].Value = (int)row + 1;
                            dataGridView1[1, row].Value = alstGrpItem.SelId.ToString();
                            dataGridView1[2, row].Value = alstGrpItem.SelText.ToString();
                            dataGridView1[3, row].Value = alstItem.SelId;
                            dataGridView1[4, row].Value = alstItem.SelText;
                            dataGridView1[5, row].Value = alstDesign.SelId;
                            dataGridView1[6, row].Value = alstDesign.SelText;
                            dataGridView1[7, row].Value = txtPcs.Text.ToString();
                            dataGridView1[8, row].Value = Convert.ToDouble(txtRate.Text);
                            Pcs = Convert.ToDouble(txtPcs.Text);
                            Rate = Convert.ToDouble(txtRate.Text);
                            Amt = Pcs * Rate;
                            dataGridView1[9, row].Value = Amt;
                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        row = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        row = row - 1;
                        if (row > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, row].Value = (int)row + 1;
                            dataGridView1[1, row].Value = alstGrpItem.SelId.ToString();
                            dataGridView1[2, row].Value = alstGrpItem.SelText.ToString();
                            dataGridView1[3, row].Value = alstItem.SelId;
                            dataGridView1[4, row].Value = alstItem.SelText;
                            dataGridView1[5, row].Value = alstDesign.SelId;
                            dataGridView1[6, row].Value = alstDesign.SelText;
                            dataGridView1[7, row].Value = txtPcs.Text.ToString();
                            dataGridView1[8, row].Value = Convert.ToDouble(txtRate.Text);
                            Pcs = Convert.ToDouble(txtPcs.Text);
                            Rate = Convert.ToDouble(txtRate.Text);
                            Amt = Pcs * Rate;
                            dataGridView1[9, row].Value = Amt;
                            dataGridView1[10, row].Value = txtRemarks.Text;
                            Flag = "N";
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
        #endregion
        #region "4.Fill_Trandata  Common Code"
        /// <summary>
        /// Loads the current grid row back into the first set of controls for editing. In "New"
        /// mode everything comes from the row: design id and text from columns 6 and 7, pieces from
        /// column 28, rate from column 34 and remarks from column 21. In any other mode it first
        /// reads the item by ItemId and the group by GrpId through Program.ObjItemDL, then takes
        /// design, pieces and rate from the row.
        /// </summary>
        public void Fill_Trandata(long Id, Int32 ItemId,Int32 GrpId, Int32 DesginId)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan oChallan = new ABM6_Challan.Defination.Challan();
                    ChallanTransaction oChallanTransaction = new ChallanTransaction();
                    ABM6_Item.Item oItem = new ABM6_Item.Item();
                    string str = alstItem.SelText;
                    string Str = alstGrpItem.SelText;

                    // A current row must exist, and column 6 must parse as an integer. Otherwise
                    // the catch reports the error and the controls are only partly filled.
                    alstDesign.SelId = int.Parse(this.dataGridView1[6, this.dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = this.dataGridView1[7, this.dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = this.dataGridView1[28, this.dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = this.dataGridView1[34, this.dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = this.dataGridView1[21, this.dataGridView1.CurrentRow.Index].Value.ToString();
                    
                }
                else
                {
                    PChallan oChallan = new PChallan();
                    ChallanTransaction oChallanTransaction = new ChallanTransaction();
                    ABM6_Item.Item oItem = new ABM6_Item.Item();

                    // The item list gets both its text and its id from the record read.
                    oItem = Program.ObjItemDL.ReadItem(ItemId);
                    alstItem.SelText = oItem.Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(oItem.Id__IM_ItemId);
                    
                    ItemGroup oGroup = new ItemGroup();
                    // The group is read using GrpId.
                    oGroup = Program.ObjItemDL.ReadGrpItem(GrpId);
                    // Only the group's display text is set. alstGrpItem.SelId keeps whatever value
                    // it had before.
                    alstGrpItem.SelText = oGroup.Name__IM_ItemName.ToString();


                    alstDesign.SelId = int.Parse(this.dataGridView1[6, this.dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = this.dataGridView1[7, this.dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = this.dataGridView1[28, this.dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = this.dataGridView1[34, this.dataGridView1.CurrentRow.Index].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region "5.Fill_ControlsForInvoice  Common Code"
        /// <summary>
        /// Fills the header controls from the first record in the list and then passes the whole
        /// list to Fill_TransactionINvoice. The list must hold at least one record, or index 0
        /// throws and goes to the catch.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {
                int count = ObjChallan.Count;
                string str = "";
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                // The customer id is turned into a string and parsed as an int, so a value outside
                // the Int32 range throws here.
                alstWorker.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstWorker.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();
                int i;
                for (i = 0; i < count; i++)
                {
                    // Builds the challan numbers of all records into one string, each followed by
                    // a comma. Two records numbered 12 and 15 give "12,15,".
                    str = str + ObjChallan[i].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                this.txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                // This runs only after every header control has been filled. An exception earlier
                // in the method skips it.
                Fill_TransactionINvoice(ObjChallan);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #endregion
    }
}

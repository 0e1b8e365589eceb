/*
 * A lookup control around one ComboBox: typing a character, pressing an arrow key or opening the
 * drop-down shows a MyListNew dialog built from the caller's dt, column names, position and
 * filter. The row picked there puts its DisplayMember column into the text and its ValueMember
 * column into the numeric id. Each path raises ShowList first, keeps the dialog's Selrow in row,
 * disposes the dialog and sends Tab to move focus on. SFlag links a pick to the next TextChanged,
 * which rewrites the text from row and then raises SelIndexChanged. Every handler swallows
 * exceptions in an empty catch.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient; 
using ObbeNix;

namespace TeldeRia
{
    public partial class TeldeRia : UserControl
    {
        ///Values Passed by The calling parent object to the DialogBox

        public int X_Axis;
        /// <summary>
        /// X_Axis, this field, W_Width and H_Height are copied onto the list dialog each time it
        /// opens, so a change takes effect at the next open.
        /// </summary>
        public int Y_Axis;
        public int W_Width;
        public int H_Height;
        public int TextBoxHeight;
        public int TextBoxWidth;

        /// <summary>
        /// Last row picked in the dialog; null after a cancelled pick or Clear. TextChanged reads
        /// it to restore the text.
        /// </summary>
        public DataRow row;

        /// <summary>
        /// Source table for the dialog. It is read only after ShowList has fired, so a ShowList
        /// handler can still replace it before the list opens.
        /// </summary>
        public DataTable dt;

        /// <summary>
        /// Id parsed from the ValueMember column of the picked row; 0 means nothing is picked.
        /// </summary>
        private long textboxId = 0;

        /// <summary>
        /// Set after a pick and cleared by the next TextChanged, which then rewrites the text from
        /// row.
        /// </summary>
        public bool SFlag = false;

        /// <summary>
        /// Display text of the last pick with non-empty text; Clear and cancelled picks leave it
        /// unchanged.
        /// </summary>
        public string SelectedValue = "";

        public string FilterFlag = "";

        /// <summary>
        /// Column names looked up in rows of dt: DisplayMember gives the shown text, ValueMember
        /// the id, which must parse as a long.
        /// </summary>
        public string DisplayMember = "am_accname";

        public string ValueMember = "am_accid";

        // my new event handler.. (Publisher)
        public delegate void ShowListHandler();

        [Category("Action"),
        Description("Fires when the Submit button is clicked.")]
        public event ShowListHandler ShowList;
        protected virtual void OnShowList()
        {
            if (ShowList != null)
            {
                ShowList();
            }
        }

        // my new event handler.. (Publisher)
        public delegate void SelItemListHandler();

        [Category("Action"),
        Description("Fires when the Selected Item is changed")]
        public event SelItemListHandler SelIndexChanged;
        protected virtual void OnitemselChange()
        {
            if (SelIndexChanged != null)
            {
                SelIndexChanged();
            }
        }

        public delegate void MyTextChangedHandler();

        [Category("Action"),
        Description("Fires when the txtName Text is changed")]
        public event MyTextChangedHandler MyTextChanged;
        protected virtual void OnMyTextChanged()
        {
            if (MyTextChanged != null)
            {
                MyTextChanged();
            }
        }
 
        public TeldeRia()
        {
            try
            {
                InitializeComponent();
                row = null;
            }
            catch(Exception ex)
            { }
        }

        public string SelText
        {
            get
            {
                return txtName.Text;
            }
            set
            {
                txtName.Text = value;
            }
        }

        public System.Drawing.Font SetFontSize
        {
            set
            {
                txtName.Font = value;
            }
        }

        public long SelId 
        { 
            get
            {
                // textboxId is already a long, so this conversion returns it unchanged.
                return Convert.ToInt64(textboxId);
            } 
            set
            {
                textboxId = value;
            }
        }

        public void Clear()
        {
            textboxId = 0;
            txtName.Text = "";
            textboxId = 0;
            row = null;
        }

        /// <summary>
        /// The designer also wires this to Load, so it runs once when the control loads, as well as
        /// on every text change.
        /// </summary>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
          
            try
            {
                if (SFlag == true)
                {
                    SFlag = false;
                    if (row != null)
                    {
                        // If this assignment raises TextChanged again, SFlag is already false, so
                        // the nested call only raises SelIndexChanged.
                        txtName.Text = row[DisplayMember].ToString();
                    }
                    else
                    {
                        txtName.Text = "";
                    }
                }
                SFlag = false;
                // Raised on every text change, including typing and loading, not only after a
                // pick.
                OnitemselChange();
            }
            catch(Exception ex)
            { }

        }

        private void txtName_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                OnShowList();
                MyListNew objList = new MyListNew();
                objList.dt = dt;
                objList.ValueMember = ValueMember;
                objList.DisplayMember = DisplayMember;

                objList.X_Axis = X_Axis;
                objList.Y_Axis = Y_Axis;
                objList.W_Width = W_Width;
                objList.H_Height = H_Height;
                objList.FilterFlag = FilterFlag;

                // Enter (char 13) opens no list: the dialog is disposed unshown, though ShowList
                // has already fired.
                if (e.KeyChar == 13)
                {
                    objList.Dispose();
                    return;
                }
                // The typed character seeds the dialog, for example pressing "a" starts the list
                // with "a".
                objList.InitialString = e.KeyChar.ToString();
                objList.InitialString2 = e.KeyChar.ToString();

                objList.ShowDialog();
                // row is overwritten even on a cancelled pick, so it becomes null and textboxId
                // is reset to 0.
                row = objList.Selrow;
                objList.Dispose();
                if (row != null)
                {

                    // If the ValueMember value is not an integer string, long.Parse throws and the
                    // empty catch ends the handler, leaving row set but the id and text as before.
                    textboxId = long.Parse(row[ValueMember].ToString());
                    txtName.Text = row[DisplayMember].ToString();



                }
                else
                {
                    textboxId = 0;
                }

                if (txtName.Text == "")
                {
                    // e.Handled is not set, so once this handler returns the typed character can
                    // still reach the text; SFlag makes the resulting TextChanged put the picked
                    // row's text back, or clear it when nothing was picked.
                    SFlag = true;
                }
                else
                {
                    SFlag = true;
                    SelectedValue = txtName.Text.ToString();
                }
                // Tab is queued to the active window, moving focus to the next control after the
                // pick.
                SendKeys.Send("{TAB}");
            }
            catch(Exception ex)
            { }
        }

        private void txtName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            { 
                // Only the four arrow keys open the list here; other keys are left to KeyPress.
                if (e.KeyCode == Keys.Down|e.KeyCode == Keys.Up|e.KeyCode== Keys.Left|e.KeyCode == Keys.Right)
                {
                    OnShowList();
                    MyListNew objList = new MyListNew();
                    objList.dt = dt;
                    objList.ValueMember = ValueMember;
                    objList.DisplayMember = DisplayMember;
                    objList.X_Axis = X_Axis;
                    objList.Y_Axis = Y_Axis;
                    objList.W_Width = W_Width;
                    objList.H_Height = H_Height;
                    objList.FilterFlag = FilterFlag;

                    objList.ShowDialog();
                    row = objList.Selrow;
                    objList.Dispose();
                    if (row != null)
                    {
                        textboxId = long.Parse(row[ValueMember].ToString());
                        txtName.Text = row[DisplayMember].ToString();

                    }
                    else
                    {
                        // Unlike the OpenDialog path, a cancelled pick here also resets the id,
                        // and the text is cleared directly.
                        textboxId = 0;
                        txtName.Text = "";
                    }
                    SendKeys.Send("{TAB}");
                }       
            }
            catch(Exception ex)
            { }
        }

        private void txtId_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtId_TextChanged_1(object sender, EventArgs e)
        {
            try
            {
               
            }
            catch(Exception ex)
            { }
        }

        /// <summary>
        /// Keeps the ComboBox flush left and as wide as the control whenever the control is
        /// resized.
        /// </summary>
        private void TeldeRia_SizeChanged(object sender, EventArgs e)
        {

            try
            {
                txtName.Left = 0;
                txtName.Width = this.Width;
            }
            catch (Exception ex)
            { }
        }

        private void txtName_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Public, so a parent can open the list in code; the drop-down also calls it. Unlike
        /// KeyPress, SFlag is set here only when the text ends up empty.
        /// </summary>
        public void OpenDialog()
        {
            try
            {
                OnShowList();
                MyListNew objList = new MyListNew();
                objList.dt = dt;
                objList.ValueMember = ValueMember;
                objList.DisplayMember = DisplayMember;
                objList.X_Axis = X_Axis;
                objList.Y_Axis = Y_Axis;
                objList.W_Width = W_Width;
                objList.H_Height = H_Height;
                objList.FilterFlag = FilterFlag;
                objList.ShowDialog();
                row = objList.Selrow;
                objList.Dispose();
                if (row != null)
                {
                    textboxId = long.Parse(row[ValueMember].ToString());
                    txtName.Text = row[DisplayMember].ToString();
                }
                if (txtName.Text == "")
                {
                    SFlag = true;
                }
                else
                {
                    SelectedValue = txtName.Text.ToString();
                }

                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Opening the drop-down shows the dialog in place of the ComboBox's own list.
        /// </summary>
        private void txtName_DropDown(object sender, EventArgs e)
        {
            try
            {
                OpenDialog();
            }
            catch (Exception ex)
            { }
        }
    }
}

/*
 * Shows a pop-up picker over a list of AmisysItem values and hands the chosen one back in SelItem.
 * The caller fills Myitems, the position and size fields and the initial strings, then shows the
 * form. Load colours the form from the INI file, lays it out, fills the list and seeds txtName.
 * Typing in txtName selects the first item whose text starts with what was typed, ignoring case.
 * OK, Enter or a double-click copy the selection into SelItem and close the form, while Cancel,
 * Esc, or OK with nothing selected empty SelItem instead.
 */
using System;
using Weldano;
using ClassLibrary1;
using LorraTor;

namespace ObbeNix
{
    public partial class MyList : System.Windows.Forms.Form
    {
        /// <summary>
        /// Anchor point and final size of the pop-up. Load reads all four, and W_Width and H_Height
        /// decide the size it ends with.
        /// </summary>
        public int X_Axis;
        public int Y_Axis;
        public int W_Width;
        public int H_Height;
        /// <summary>
        /// Chooses the starting focus in Load and Activated: true puts it on the buttons, false on
        /// txtName.
        /// </summary>
        public bool EnterKeyPressed;
        /// <summary>
        /// Size of the text box the pop-up belongs to, as given to Set_Location. Load uses it for
        /// the vertical offset and for the width branch.
        /// </summary>
        public int TextBoxHeight;
        public int TextBoxWidth;

        public MyList()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Read once in Load, so items added afterwards do not reach the list.
        /// </summary>
        public System.Collections.Generic.List<AmisysItem> Myitems = new System.Collections.Generic.List<AmisysItem>();

        /// <summary>
        /// The colours come from an INI file as signed ARGB integers. A key that is missing or not
        /// numeric leaves the default colours, and the rest of the load goes on.
        /// </summary>
        private void MyList_Load(object sender, System.EventArgs e)
        {  

            try
            {
            this.BackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(LorraTor.Company.ColorsINI, "Footer", "BackColor")));
            btnOK.BackColor = System.Drawing.Color.LightGray;
            btnCancel.BackColor = System.Drawing.Color.LightGray;
            btnOK.ForeColor = System.Drawing.Color.Black;
            btnCancel.ForeColor = System.Drawing.Color.Black;
            lstList.ForeColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(LorraTor.Company.ColorsINI, "Label0", "ForeColor")));
            lstList.BackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(LorraTor.Company.ColorsINI, "Form", "BackColor")));
            lstList.Font = new System.Drawing.Font("Calibri", 11F, System.Drawing.FontStyle.Bold);

            txtName.BackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(LorraTor.Company.ColorsINI, "Focus", "BackColor")));
            txtName.ForeColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(LorraTor.Company.ColorsINI, "Focus", "ForeColor")));
            }
            catch (Exception)
            {
            }
            // Start from a fixed layout; the branches below adjust it to the text box.
            this.Height = 300;
            this.Width = 316;

            txtName.Width = 297;
            txtName.Height = 22;
            lstList.Width = 297;
            lstList.Height = 196;

            btnOK.Left = 15;
            btnOK.Top = 232;
            btnCancel.Left = 132;
            btnCancel.Top = 232;

            int MasterDataWindowHeight = 122;

            // The form goes below the anchor when Y_Axis is less than the form's height, otherwise
            // above it. With height 300, Y_Axis 100 and TextBoxHeight 22 the top is 100 + 22 + 122
            // = 244; with Y_Axis 500 it is 500 - 300 + 92 = 292.
            this.Left = X_Axis + 12;
            if (Y_Axis < this.Height)
            {
                    this.Top = Y_Axis + TextBoxHeight + MasterDataWindowHeight;
            }
            else
                this.Top = Y_Axis - this.Height + 92;
            // Against the fixed width of 316: a text box of 230 or less gives width 270, and one
            // of 250 gives 255, where Cancel (132 + 94 = 226) still fits. A text box of 316 or
            // more lends its own width and makes the form 30 pixels shorter.
            if (this.Width > TextBoxWidth)
            {
                if (TextBoxWidth <= 230)
                {
                    this.Width = 270;
                    lstList.Width =  this.Width  - 1;
                    txtName.Width = this.Width -1;
                }
                else
                {
                    this.Width = TextBoxWidth + 5;
                    lstList.Width =  this.Width - 1;
                    txtName.Width = this.Width - 1;
                    if (btnCancel.Left + btnCancel.Width > this.Width)
                    {
                        btnCancel.Left = btnOK.Left;
                        btnCancel.Top = btnOK.Location.Y + btnOK.Height + 15;
                    }
                }
                this.ResizeRedraw = true;
            }
            else
            {

                this.Height = this.Height - 30;
                lstList.Height = lstList.Height - 30;
                this.Width = TextBoxWidth;
                lstList.Width = this.Width - 1;
                txtName.Width = this.Width - 1;
                btnOK.Top = btnOK.Top - 30;
                btnCancel.Top = btnOK.Top;
                this.ResizeRedraw = true;
                
            }
            // Every size and button position set above is replaced from W_Width and H_Height; only
            // the form's Left and Top and txtName's height carry over.
            this.Width = W_Width;
            this.Height = H_Height;
            this.txtName.Left = 0;
            txtName.Width = W_Width-7;

            // The buttons sit 8 pixels above the bottom and are centred as a pair with a 5-pixel
            // gap. With W_Width 316, H_Height 300 and designer sizes 95, 94 and 22, OK lands at
            // top 270 and left (316 - 199) / 2 = 58, and Cancel at left 158. The list, starting at
            // 26, gets height 300 - 56 = 244.
            this.btnOK.Top = H_Height - (this.btnOK.Height+8);
            this.btnOK.Left = (W_Width - (this.btnOK.Width + this.btnCancel.Width + 10)) / 2;
            this.btnCancel.Top = this.btnOK.Top;
            this.btnCancel.Left = this.btnOK.Left + this.btnOK.Width + 5;

            this.lstList.Left = 0;
            this.lstList.Width = W_Width - 7;
            this.lstList.Height = H_Height - (this.lstList.Top + this.btnOK.Height+8);

            this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
           
            this.ResizeRedraw = true;
            
            txtID.Text = "0";
            txtName.Text = "";
            // The items are added as objects, so the list shows each AmisysItem's ToString. The
            // search below also matches against that text.
            lstList.Items.Clear();
            if ((Myitems != null))
            {
                for (int I = 0; I <= Myitems.Count - 1; I++)
                {
                    lstList.Items.Add(Myitems[I]);
                }

            }
            // Setting Text selects the first item, which runs SelectedIndexChanged and fills txtID
            // and txttext2 from it.
            if (lstList.Items.Count > 0)
                lstList.Text = (lstList.Items[0]).ToString();
            // Esc now runs the Cancel handler.
            this.CancelButton = btnCancel;
            this.txtID.Text = "0";
            // Assigning the initial string runs the search in txtName_TextChanged, so the list
            // opens on the first match. Load reads Length, so neither initial string may be null.
            if (InitialString.Length == 0)
                this.txtName.Text = "";
            else
            {
                this.txtName.Text = InitialString;
            }
            if (Initialstring2.Length == 0)
                this.txttext2.Text = "";
            else
            {
                this.txttext2.Text = Initialstring2;
            }
            // With Enter, focus goes to Cancel and a queued Tab moves it on. Otherwise the caret
            // is moved one place right, past a one-character initial string.
            if (EnterKeyPressed)
            {
                btnCancel.Focus();
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            else
            {
                txtName.Focus();
               System.Windows.Forms.SendKeys.Send("{" + System.Windows.Forms.Keys.Right + "}");
            }
            this.MyList_Activated(sender, e);
        }
        
        private void MyList_Activated(object sender, System.EventArgs e)
        {
             if (EnterKeyPressed)
            {
                this.btnOK.Focus();
            
            }
          else
                this.txtName.Focus();

        }

        /// <summary>
        /// With nothing selected in the list it returns an empty item, as Cancel does. SelItem is written only here, in the
        /// double-click handler and in Cancel, and the caller reads it after the dialog closes.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            if (lstList.SelectedItem == null)
            {
                btnCancel_Click(sender, e);
                return;
            }
            txtName.Text = lstList.SelectedItem.ToString();
            txtID.Text = ((AmisysItem)lstList.SelectedItem).Value.ToString();
            txttext2.Text = ((AmisysItem)lstList.SelectedItem).Text2;

            // Fills the existing SelItem object in place rather than replacing it.
            SelItem.Text =  txtName.Text;
            SelItem.Value = Convert.ToInt32(this.txtID.Text);
            SelItem.Text2 = txttext2.Text;
            this.Close();
        }

        /// <summary>
        /// Search Items in the ListBox
        /// as the user inputs
        /// </summary>
        private void txtName_TextChanged(object sender, System.EventArgs e)
        {
            int I = 0;
            int J = 0;
            bool SFlag = false;
            string Str1 = null;


            // Str1 is the text minus its last character and is used to undo a keystroke that
            // matches nothing. One character or less also clears the id and the second text.
            if (txtName.Text.Length > 1)
            {
                Str1 = Microsoft.VisualBasic.Strings.Left(txtName.Text.ToString(), txtName.Text.ToString().Length - 1);
            }
            else
            {
                Str1 = "";
                txtID.Text = "0";
                txttext2.Text = "";
            }

            SFlag = false;
            J = txtName.Text.ToString().Length;
            // The current selection is kept when its text equals the search text exactly.
            if (lstList.SelectedIndex > -1 && lstList.Text == txtName.Text)
                return;
            // The first item whose start equals the text, ignoring case, wins. Strings.Left
            // returns the whole item text when it is shorter than the search text.
            for (I = 0; I <= lstList.Items.Count - 1; I++)
            {
                if (Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Left(lstList.Items[I].ToString(), J)) == Microsoft.VisualBasic.Strings.UCase(txtName.Text))
                {
                    this.lstList.Text = lstList.Items[I].ToString();
                    SFlag = true;
                    break; 
                }
            }
            // With no match the text falls back to Str1, and that assignment runs this handler
            // again. With items Apple and Banana, typing Ax reverts to A, which selects Apple; a
            // first key of Z that matches nothing empties the box.
            if (!SFlag)
            {
                this.txtName.Text = Str1;
                this.txtName.SelectionStart = (int)txtName.Text.Length + 1;
            }
        }

        private void txtName_Enter(object sender, System.EventArgs e)
        {
            
        }
        private void txtName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Up or Down hand focus to the list, showing the list first if it is hidden.
            if (e.KeyCode == System.Windows.Forms.Keys.Down | e.KeyCode == System.Windows.Forms.Keys.Up)
                {
                    if (lstList.Visible == true) lstList.Focus();
                    else
                    {
                        lstList.Visible = true;
                        lstList.Focus();

                    }
            }
            return;
        }
        
        private void txtName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        { 
            // Enter accepts the highlighted item through the OK handler. Any other key resets
            // txtID to "0" before the character reaches the text; the search that follows sets it
            // again only if it changes the selection.
            if (e.KeyChar == '\r')
            {
                if (lstList.SelectedIndex >= 0)
                {
                    txtName.Text = lstList.Text;
                    txtID.Text = ((AmisysItem)lstList.SelectedItem).Value.ToString();
                    txttext2.Text = ((AmisysItem)lstList.SelectedItem).Text2;
                    btnOK_Click(sender, e);
                }
                return;
            }
            else
            {
                txtID.Text = "0";
            }
        }
        private void txtName_Leave(object sender, System.EventArgs e)
        {
        }
        private void lstList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
		
			// Keeps txtID and txttext2 in step with the highlighted item. A null Text2 leaves
			// txttext2 as it was.
			txtID.Text = ((AmisysItem)lstList.SelectedItem).Value.ToString();
            if (((AmisysItem)lstList.SelectedItem).Text2 != null)
            {
                txttext2.Text = ((AmisysItem)lstList.SelectedItem).Text2.ToString();
                
            }
        }

        private void lstList_DoubleClick(object sender, System.EventArgs e)
        {
            if (lstList.SelectedItem == null)
                return;
            txtName.Text = lstList.SelectedItem.ToString();
            txtID.Text = ((AmisysItem)lstList.SelectedItem).Value.ToString();
            txttext2.Text = ((AmisysItem)lstList.SelectedItem).Text2;
            SelItem.Text =  txtName.Text;
            SelItem.Value = Convert.ToInt32(this.txtID.Text);
            SelItem.Text2 = txttext2.Text;
            this.Close();
        }
        private void lstList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Up on the first row returns focus to txtName, the reverse of Down there.
            if (e.KeyCode == System.Windows.Forms.Keys.Up)
            {
                if (lstList.SelectedIndex == 0)
                {
                    txtName.Focus();
                }
            }
        }
        private void lstList_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Same Enter handling as in txtName, for when the list has the focus.
            if (e.KeyChar == '\r')
            {
                if (lstList.SelectedIndex >= 0)
                {
                    txtName.Text = lstList.Text;
                    txtID.Text = ((AmisysItem)lstList.SelectedItem).Value.ToString();
                    txttext2.Text = ((AmisysItem)lstList.SelectedItem).Text2;
                    btnOK_Click(sender, e);
                }
                return;
            }
            else
            {
                txtID.Text = "0";
            }

        }
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
 			// Also reached from OK with nothing selected and from Esc through CancelButton.
 			SelItem.Text = "";
            SelItem.Value =  0;
            SelItem.Text2 = "";
            this.Close();
        }

        /// <summary>
        /// Stores the anchor and the text-box size that Load reads, so call it before showing the
        /// form. The final size comes from W_Width and H_Height, which are set separately.
        /// </summary>
        public void Set_Location(int x, int y, int _Height, int _Width)
        {
            X_Axis = x;
            Y_Axis = y;
            TextBoxHeight = _Height;
            TextBoxWidth = _Width;
        }

        #region Public Properties
        public string InitialString = "";
        public string Initialstring2 = "";
        public AmisysItem SelItem = new AmisysItem();

        #endregion

        private void txtID_TextChanged(object sender, System.EventArgs e)
        {

        }
    }
}

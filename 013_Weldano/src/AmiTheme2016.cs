/*
 * Applies a color and font theme to Windows Forms screens, and also clears or disables their input
 * controls. ApplyTheme first loads every color and font setting from an INI file into static
 * fields, then walks the form's top-level group boxes. The Set* methods call each other
 * recursively to style panels, tab pages, labels, text boxes, combo boxes and grids by type, and
 * lay out some of them by name. Focus, validation, hover and location handlers attached along the
 * way read the same static fields later. Because all state is static, the last ApplyTheme call's
 * settings apply to every themed form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

using ClassLibrary1;


namespace Weldano
{
    public class AmiTheme2016
    {


        public static string Password = "";


        /// <summary>
        /// Width of the gbWork group box as text, written by SetGroupBox and parsed by SetImageBox,
        /// so imgSerch is placed correctly only if gbWork is styled first; otherwise the initial
        /// "0" gives imgSerch a Left of -30.
        /// </summary>
        static string GroWorkWidth = "0";

        /// <summary>
        /// The theme fields below start as default (empty) Color values and are filled by
        /// ReadThemeColors on each ApplyTheme call; Set* methods called before any read would apply
        /// those empty values.
        /// </summary>
        static Color FormBackColor;
        static Color FormForeColor;

        static Color HeaderBackColor;
        static Color HeaderForeColor;

        static Color SubHeaderBackColor;
        static Color SubHeaderForeColor;

        static Color FooterBackColor;
        static Color FooterForeColor;

        static Color LabelBackColor;
        static Color LabelForeColor;

        /// <summary>
        /// Copies of the Header colors, set in ReadThemeColors and used only for the label named
        /// lblHeader.
        /// </summary>
        static Color lblHeaderBackColor;
        static Color lblHeaderForeColor;

        static Color TextBackColor;
        static Color TextForeColor;

        /// <summary>
        /// An empty font name tells SetTextBox that no font is configured, so it falls back to
        /// Calibri 11 bold.
        /// </summary>
        static String TextFontName = "";
        static float TextFontSize;
        /// <summary>
        /// Matched by exact, case-sensitive text against Bold, Italic, Regular, Strikeout and
        /// Underline in SetTextBox; any other value leaves the text box font unchanged.
        /// </summary>
        static String TextFontStyle;

        static Color ButtonBackColor;
        static Color ButtonForeColor;

        static Color GridViewBackColor;
        static Color GridViewForeColor;
        static Color GridViewAlternateColor;

        static Color TextFocusBackColor;
        static Color TextFocusForColor;

        static Color GridViewLastRorBackColor;
        static Color GridViewLastRowForeColor;


        /// <summary>
        /// Public so other code can read the grid selection colors; like the rest they are only set
        /// once ReadThemeColors has run.
        /// </summary>
        public static Color GridViewSelectionBackColor;
        public static Color GridViewSelectionForeColor;

        static Color GridViewHeaderBackColor;
        static Color GridViewHeaderForeColor;



        /// <summary>
        /// Path of the theme INI file; if it is still empty when colors are read, it is set to
        /// Colors2016.ini in the application base directory, so callers can point it elsewhere
        /// before the first ApplyTheme.
        /// </summary>
        public static string IniPath = "";


        /// <summary>
        /// Clears the placeholder text that SetTextBox puts into txtSerch as soon as the mouse
        /// hovers over it; any other text the user typed is left alone because only an exact match
        /// is cleared.
        /// </summary>
        private static void txtSerch_MouseHover(object sender, EventArgs e)
        {
            TextBox ctrl = (TextBox)sender;
            if (ctrl.Text.ToString() == "type what you looking")
            {
                ctrl.Text = "";
            }
        }




        #region---------- Appy Theme --------

        /// <summary>
        /// Entry point for theming a form: loads the colors, then styles only the form's direct
        /// GroupBox children, with every other control reached through them recursively. Calling it
        /// twice on the same form attaches every event handler a second time.
        /// </summary>
        public static void ApplyTheme(System.Windows.Forms.Form aForm)
        {

            // The window title is replaced by the form's design-time Name.
            aForm.Text = aForm.Name;
            // Colors must be loaded before any Set* call below, since those methods only copy the
            // static fields.
            ReadThemeColors();

            // KeyPreview lets the form receive key events before the focused control does.
            aForm.KeyPreview = true;


            foreach (Control aCndForema in aForm.Controls)
            {

                String strename = aCndForema.GetType().ToString();
                aForm.BackColor = FormBackColor;
                if (aCndForema is System.Windows.Forms.GroupBox)
                {
                    SetGroupBox((System.Windows.Forms.GroupBox)aCndForema);
                }


            }
            // After this, moving the form while it is in the Normal state maximizes it again (see
            // Form_LocationChanged).
            aForm.LocationChanged += new EventHandler(Form_LocationChanged);




        }
        #endregion

        #region ---------apply to tab control-------------
        /// <summary>
        /// Gives the tab control a Calibri 10 bold font and styles its direct children by type; tab
        /// pages are styled through SetTabPage and nested tab controls through a recursive call.
        /// </summary>
        static void SetTabControl(System.Windows.Forms.TabControl ctrl)
        {

            ctrl.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);
            foreach (Control aCndFormaControl in ctrl.Controls)
            {
                if (aCndFormaControl is System.Windows.Forms.Label)
                {
                    SetLabel((System.Windows.Forms.Label)aCndFormaControl);
                }
                else

                    if (aCndFormaControl is System.Windows.Forms.TextBox)
                    {
                        SetTextBox((System.Windows.Forms.TextBox)aCndFormaControl);
                    }
                    else
                        if (aCndFormaControl is System.Windows.Forms.MaskedTextBox)
                        {
                            SetMaskedTextBox((System.Windows.Forms.MaskedTextBox)aCndFormaControl);
                        }
                        else
                            if (aCndFormaControl is System.Windows.Forms.ComboBox)
                            {
                                SetComboBox((System.Windows.Forms.ComboBox)aCndFormaControl);
                            }
                            else
                                if (aCndFormaControl is System.Windows.Forms.TabPage)
                                {
                                    SetTabPage((System.Windows.Forms.TabPage)aCndFormaControl);
                                }
                                else
                                    if (aCndFormaControl is System.Windows.Forms.DataGridView)
                                    {
                                        SetGridView((System.Windows.Forms.DataGridView)aCndFormaControl);
                                    }
                                    else
                                        if (aCndFormaControl is System.Windows.Forms.TabControl)
                                        {
                                            SetTabControl((System.Windows.Forms.TabControl)aCndFormaControl);
                                        }
            }



        }
        #endregion

        #region -------------- Apply To Bitton -----------------
        /// <summary>
        /// Styles a button with the Button theme colors and a flat look, forcing it to sit 4 pixels
        /// from the top of its container at a height of 24.
        /// </summary>
        static void SetButton(System.Windows.Forms.Button ctrl)
        {
            ctrl.BackColor = ButtonBackColor;
            ctrl.ForeColor = ButtonForeColor;
            ctrl.Top = 4;
            ctrl.Height = 24;

            ctrl.ForeColor = System.Drawing.Color.Black;
            ctrl.Font = new System.Drawing.Font("Calibri", 8, System.Drawing.FontStyle.Bold);

            ctrl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        }
        #endregion

        #region ------ Apply To Label-------------
        /// <summary>
        /// Every label first gets the Label foreground color; the name then picks a special case,
        /// and only labels without one of the three special names get the Calibri 10 bold font.
        /// </summary>
        static void SetLabel(System.Windows.Forms.Label ctrl)
        {

            ctrl.ForeColor = LabelForeColor;


            // The header label is stretched across its parent and centered vertically: inside a
            // 25-pixel pnlHeader, Top = (25 - 20) / 2 = 2 by integer division. It needs a parent,
            // because Parent's size is read.
            if (ctrl.Name == "lblHeader")
            {
                ctrl.Left = 0;
                ctrl.Height = 20;
                ctrl.Top = (ctrl.Parent.Height - ctrl.Height) / 2;
                ctrl.Width = ctrl.Parent.Width;

                ctrl.BackColor = lblHeaderBackColor;
                ctrl.ForeColor = lblHeaderForeColor;

                ctrl.Font = new System.Drawing.Font("Lucida Handwriting", 10, System.Drawing.FontStyle.Bold);
            }
            else
                if (ctrl.Name == "lblSubHeader")
                {
                    ctrl.BackColor = SubHeaderBackColor;
                    ctrl.ForeColor = SubHeaderForeColor;
                }
                else
                    if (ctrl.Name == "lblSerch")
                    {
                        ctrl.ForeColor = Color.Red;

                    }
                    else
                        ctrl.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);
        }
        #endregion

        #region ------- Apply to Imagebox-----
        /// <summary>
        /// Only the picture box named imgSerch is changed; its Left depends on GroWorkWidth, so
        /// gbWork must already have been styled.
        /// </summary>
        static void SetImageBox(System.Windows.Forms.PictureBox ctrl)
        {

            if (ctrl.Name == "imgSerch")
            {

                ctrl.BackColor = Color.LightYellow;
                ctrl.Width = 20;
                ctrl.Top = 12;
                // With gbWork styled first, GroWorkWidth is "1010", giving Left = 1010 - 30 = 980;
                // a non-numeric value would make int.Parse throw here.
                int aInt = int.Parse(GroWorkWidth);

                ctrl.Left = aInt - 30;
            }
        }
        #endregion

        #region------- Apply to  textbox---

        /// <summary>
        /// The search box gets fixed placeholder styling and no focus handlers; every other text
        /// box gets the configured font and colors plus focus and text-change handlers.
        /// </summary>
        static void SetTextBox(System.Windows.Forms.TextBox ctrl)
        {
            ctrl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;

            if (ctrl.Name == "txtSerch")
            {
                ctrl.ForeColor = Color.DarkOrange;
                ctrl.BackColor = Color.LightYellow;
                ctrl.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);
                // Placeholder text that txtSerch_MouseHover later removes by comparing against
                // this exact string.
                ctrl.Text = "type what you looking";
                // Puts the caret after the placeholder text, selecting nothing.
                ctrl.Select(ctrl.Text.Length, 0);
                ctrl.MaxLength = 45;
                ctrl.CharacterCasing = CharacterCasing.Normal;
                ctrl.MouseHover += new EventHandler(txtSerch_MouseHover);
            }
            else
            {
                // The font comes from the INI Text0 section only when a font name was read.
                if (TextFontName.Length > 0)
                {
                    if (TextFontStyle == "Bold")
                    {
                        ctrl.Font = new System.Drawing.Font(TextFontName, TextFontSize, System.Drawing.FontStyle.Bold);
                    }
                    else
                        if (TextFontStyle == "Italic")
                        {
                            ctrl.Font = new System.Drawing.Font(TextFontName, TextFontSize, System.Drawing.FontStyle.Italic);
                        }
                        else
                            if (TextFontStyle == "Regular")
                            {
                                ctrl.Font = new System.Drawing.Font(TextFontName, TextFontSize, System.Drawing.FontStyle.Regular);
                            }
                            else
                                if (TextFontStyle == "Strikeout")
                                {
                                    ctrl.Font = new System.Drawing.Font(TextFontName, TextFontSize, System.Drawing.FontStyle.Strikeout);
                                }
                                else
                                    if (TextFontStyle == "Underline")
                                    {
                                        ctrl.Font = new System.Drawing.Font(TextFontName, TextFontSize, System.Drawing.FontStyle.Underline);
                                    }


                }
                else
                    ctrl.Font = new System.Drawing.Font("Calibri", 11, System.Drawing.FontStyle.Bold);


                ctrl.BackColor = TextBackColor;
                ctrl.ForeColor = TextForeColor;
                ctrl.CharacterCasing = CharacterCasing.Normal;


                // GotFocus switches to the Focus colors and LostFocus restores the Text colors, so
                // the focused box stands out.
                ctrl.GotFocus += new EventHandler(control_GotFocus);
                ctrl.LostFocus += new EventHandler(control_LostFocus);
                ctrl.TextChanged += new EventHandler(control_TextChanged);


            }
        }
        #endregion

        #region -------- Apply to masked textbox-----------
        /// <summary>
        /// Masked text boxes always get Calibri 10 bold and the Text colors; those whose
        /// ValidatingType is DateTime are also emptied and validated through
        /// control_TypeValidationCompleted.
        /// </summary>
        static void SetMaskedTextBox(System.Windows.Forms.MaskedTextBox ctrl)
        {
            ctrl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            ctrl.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);
            ctrl.BackColor = TextBackColor;
            ctrl.ForeColor = TextForeColor;
            // The masked variant also moves the caret to the start of the mask on focus; LostFocus
            // is shared with plain text boxes.
            ctrl.GotFocus += new EventHandler(control_GotFocusMasked);
            ctrl.LostFocus += new EventHandler(control_LostFocus);
            // ValidatingType has to be set on the control before ApplyTheme runs for this branch
            // to be taken.
            if (ctrl.ValidatingType == typeof(DateTime))
            {
                ctrl.Text = "";
                if (ctrl.Name == "dtpEntryDate")
                {
                    // dtpEntryDate alone is prefilled with today's date in the current culture's
                    // short format; other date boxes start empty.
                    ctrl.Text = DateTime.Now.ToShortDateString();
                }
                ctrl.TypeValidationCompleted += new TypeValidationEventHandler(control_TypeValidationCompleted);
            }

        }
        #endregion

        #region --------- Apply to tab pages-------
        /// <summary>
        /// Styles a tab page with the form background and dispatches each direct child to the
        /// matching Set* method; this is the only path through which PictureBox, Panel and GroupBox
        /// children of a tab page are reached.
        /// </summary>
        static void SetTabPage(System.Windows.Forms.TabPage ctrl)
        {
            ctrl.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);
            ctrl.BackColor = FormBackColor;

            foreach (Control aCndFormaControl in ctrl.Controls)
            {
                if (aCndFormaControl is System.Windows.Forms.GroupBox)
                {
                    SetGroupBox((System.Windows.Forms.GroupBox)aCndFormaControl);
                }
                else
                    if (aCndFormaControl is System.Windows.Forms.Panel)
                    {
                        SetPanel((System.Windows.Forms.Panel)aCndFormaControl);
                    }
                    else
                        if (aCndFormaControl is System.Windows.Forms.Label)
                        {
                            SetLabel((System.Windows.Forms.Label)aCndFormaControl);
                        }
                        else
                            if (aCndFormaControl is System.Windows.Forms.TextBox)
                            {
                                SetTextBox((System.Windows.Forms.TextBox)aCndFormaControl);
                            }
                            else
                                if (aCndFormaControl is System.Windows.Forms.MaskedTextBox)
                                {
                                    SetMaskedTextBox((System.Windows.Forms.MaskedTextBox)aCndFormaControl);
                                }
                                else
                                    if (aCndFormaControl is System.Windows.Forms.PictureBox)
                                    {
                                        SetImageBox((System.Windows.Forms.PictureBox)aCndFormaControl);
                                    }
                                    else
                                        if (aCndFormaControl is System.Windows.Forms.ComboBox)
                                        {
                                            SetComboBox((System.Windows.Forms.ComboBox)aCndFormaControl);
                                        }
                                        else
                                            if (aCndFormaControl is System.Windows.Forms.DataGridView)
                                            {
                                                SetGridView((System.Windows.Forms.DataGridView)aCndFormaControl);
                                            }
                                            else

                                                if (aCndFormaControl is System.Windows.Forms.TabControl)
                                                {
                                                    SetTabControl((System.Windows.Forms.TabControl)aCndFormaControl);
                                                }

            }
        }
        #endregion

        #region ======= Apply to combo box ======
        /// <summary>
        /// Combo boxes share the text box colors but always use Calibri 10 bold, whatever font the
        /// INI file names.
        /// </summary>
        static void SetComboBox(System.Windows.Forms.ComboBox ctrl)
        {
            ctrl.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);
            ctrl.BackColor = TextBackColor;
            ctrl.ForeColor = TextForeColor;




        }
        #endregion

        #region ------- Apply to groupbox-----------
        /// <summary>
        /// Every group box gets the Form colors; four names also get a fixed layout relative to the
        /// parent, and then every child is styled recursively by type.
        /// </summary>
        static void SetGroupBox(System.Windows.Forms.GroupBox ctrl)
        {



            ctrl.BackColor = FormBackColor;
            ctrl.ForeColor = FormForeColor;

            // gbMain fills its parent except for 25 pixels at the bottom.
            if (ctrl.Name == "gbMain")
            {
                ctrl.Left = 0;
                ctrl.Top = 0;
                ctrl.Width = ctrl.Parent.Width;
                ctrl.Height = ctrl.Parent.Height - 25;
            }
            else
                if (ctrl.Name == "gbWork")
                {
                    // gbWork is 1010 wide and centered against a 1024-pixel width: in a 1280-wide
                    // parent, Left = (1280 - 1024) / 2 = 128.
                    ctrl.Top = ctrl.Parent.Top + 25;
                    ctrl.Height = ctrl.Parent.Height - 80;
                    ctrl.Width = 1010;
                    ctrl.Left = (ctrl.Parent.Width - 1024) / 2;
                    // Stored so that SetImageBox can place imgSerch relative to this width.
                    GroWorkWidth = ctrl.Width.ToString();
                }
                else
                    if (ctrl.Name == "gbWorkOrder")
                    {
                        ctrl.Left = 0;
                        ctrl.Top = ctrl.Parent.Top + 25;
                        ctrl.Width = ctrl.Parent.Width - 20 ;
                        ctrl.Height = ctrl.Parent.Height - 85;
                    }
                    else
                        if (ctrl.Name == "gbWorkOrder1")
                        {
                            ctrl.Left = 2;
                            ctrl.Width = ctrl.Parent.Width;
                            // gbWorkOrder1 keeps its designer Top and grows down to 5 pixels above
                            // the parent's bottom edge.
                            ctrl.Height = ctrl.Parent.Height - ctrl.Top - 5;
                        }

            foreach (Control aCndFormaControl in ctrl.Controls)
            {
                if (aCndFormaControl is System.Windows.Forms.GroupBox)
                {
                    SetGroupBox((System.Windows.Forms.GroupBox)aCndFormaControl);
                }
                else
                    if (aCndFormaControl is System.Windows.Forms.Panel)
                    {
                        SetPanel((System.Windows.Forms.Panel)aCndFormaControl);
                    }
                    else
                        if (aCndFormaControl is System.Windows.Forms.Label)
                        {
                            SetLabel((System.Windows.Forms.Label)aCndFormaControl);
                        }
                        else
                            if (aCndFormaControl is System.Windows.Forms.TextBox)
                            {
                                SetTextBox((System.Windows.Forms.TextBox)aCndFormaControl);
                            }
                            else
                                if (aCndFormaControl is System.Windows.Forms.MaskedTextBox)
                                {
                                    SetMaskedTextBox((System.Windows.Forms.MaskedTextBox)aCndFormaControl);
                                }
                                else
                                    if (aCndFormaControl is System.Windows.Forms.PictureBox)
                                    {
                                        SetImageBox((System.Windows.Forms.PictureBox)aCndFormaControl);
                                    }
                                    else
                                        if (aCndFormaControl is System.Windows.Forms.ComboBox)
                                        {
                                            SetComboBox((System.Windows.Forms.ComboBox)aCndFormaControl);
                                        }
                                        else
                                            if (aCndFormaControl is System.Windows.Forms.DataGridView)
                                            {
                                                SetGridView((System.Windows.Forms.DataGridView)aCndFormaControl);
                                            }
                                            else
                                                if (aCndFormaControl is System.Windows.Forms.TabControl)
                                                {
                                                    SetTabControl((System.Windows.Forms.TabControl)aCndFormaControl);
                                                }

            }
        }
        #endregion

        #region -------- Add to panels-------
        /// <summary>
        /// Panels get the Form colors by default; pnlHeader, pnlFooter and pnlButtons also get
        /// their own size, position and header or footer colors before their children are styled.
        /// </summary>
        static void SetPanel(System.Windows.Forms.Panel ctrl)
        {
            ctrl.BackColor = FormBackColor;
            ctrl.ForeColor = FormForeColor;

            if (ctrl.Name == "pnlHeader")
            {
                ctrl.Left = 0;
                ctrl.Top = 0;
                ctrl.Width = ctrl.Parent.Width +10;
                ctrl.Height = 25;
                ctrl.BackColor = HeaderBackColor;
                ctrl.ForeColor = HeaderForeColor;
                ctrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            }
            else
                if (ctrl.Name == "pnlFooter")
                {
                    ctrl.Height = 40;
                    // The footer sits 55 pixels above the parent's bottom edge and uses the same
                    // 1010-wide, 1024-centered layout as gbWork, so the two line up.
                    ctrl.Top = ctrl.Parent.Height - 55;
                    ctrl.Width = 1010;
                    ctrl.Left = (ctrl.Parent.Width - 1024) / 2;
                    ctrl.BackColor = FooterBackColor;
                    ctrl.ForeColor = FooterForeColor;
                    ctrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                }
                else
                    if (ctrl.Name == "pnlButtons")
                    {
                        // pnlButtons keeps its designer width and is centered horizontally within
                        // its parent.
                        ctrl.Left = (ctrl.Parent.Width - ctrl.Width) / 2;
                        ctrl.Top = 0;
                        ctrl.Height = 65;
                        ctrl.BackColor = FooterBackColor;
                        ctrl.ForeColor = FooterForeColor;
                    }

            foreach (Control aCndFormaControl in ctrl.Controls)
            {
                // Buttons are styled only when they sit directly in a panel; group boxes and tab
                // pages have no Button branch.
                if (aCndFormaControl is System.Windows.Forms.Button)
                {
                    SetButton((System.Windows.Forms.Button)aCndFormaControl);
                }
                else
                    if (aCndFormaControl is System.Windows.Forms.Label)
                    {
                        SetLabel((System.Windows.Forms.Label)aCndFormaControl);
                        // Footer labels are given a Wheat foreground after SetLabel, overriding
                        // the Label theme color.
                        if (ctrl.Name == "pnlFooter")
                        {
                            aCndFormaControl.ForeColor = System.Drawing.Color.Wheat;
                        }


                    }
                    else
                        if (aCndFormaControl is System.Windows.Forms.TextBox)
                        {
                            SetTextBox((System.Windows.Forms.TextBox)aCndFormaControl);
                        }
                        else
                            if (aCndFormaControl is System.Windows.Forms.MaskedTextBox)
                            {
                                SetMaskedTextBox((System.Windows.Forms.MaskedTextBox)aCndFormaControl);
                            }
                            else
                                if (aCndFormaControl is System.Windows.Forms.ComboBox)
                                {
                                    SetComboBox((System.Windows.Forms.ComboBox)aCndFormaControl);
                                }
                                else
                                    if (aCndFormaControl is System.Windows.Forms.DataGridView)
                                    {
                                        SetGridView((System.Windows.Forms.DataGridView)aCndFormaControl);
                                    }
            }
        }
        #endregion

        #region---------- apply to grid vie--------

        /// <summary>
        /// Styles a grid with the theme's header, row and selection colors. It is public and can be
        /// called alone, but it only gives themed colors after ReadThemeColors has run; any
        /// exception during styling is caught and ignored.
        /// </summary>
        public static void SetGridView(DataGridView ctrl)
        {
            try
            {

                ctrl.BackColor = Color.White;

                ctrl.ForeColor = System.Drawing.Color.Black;
                ctrl.BackgroundColor = FormBackColor;
                ctrl.BorderStyle = BorderStyle.Fixed3D;
                ctrl.AllowUserToResizeRows = false;
                ctrl.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                ctrl.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
                ctrl.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
                ctrl.ColumnHeadersDefaultCellStyle.ForeColor = GridViewHeaderForeColor;
                ctrl.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);
                ctrl.ColumnHeadersDefaultCellStyle.BackColor = GridViewHeaderBackColor;
                ctrl.RowHeadersDefaultCellStyle.BackColor = GridViewHeaderBackColor;
                ctrl.DefaultCellStyle.SelectionBackColor = GridViewSelectionBackColor;
                ctrl.DefaultCellStyle.SelectionForeColor = GridViewSelectionForeColor;
                // Without this, Windows visual styles would draw the headers and the header colors
                // set above would not show.
                ctrl.EnableHeadersVisualStyles = false;

                ctrl.RowsDefaultCellStyle.BackColor = GridViewBackColor;

                // Users cannot resize the row header column.
                ctrl.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            }
            catch (Exception aExp)
            {

            }


        }
        #endregion

        #region ----------- Read theme color--------------

        /// <summary>
        /// Reads every theme setting from the INI file into the static fields. Each color is stored
        /// as a signed integer string and turned into a packed ARGB Color.
        /// </summary>
        static void ReadThemeColors()
        {
            try
            {


                // An empty path is replaced by the default file location.
                if (IniPath == "")
                {
                    IniPath = AppDomain.CurrentDomain.BaseDirectory + "Colors2016.ini";
                }


                // If a returned value is not an integer, int.Parse throws and the catch shows one
                // message; fields assigned before the failing key keep their new values and the
                // rest keep whatever they held before.
                FormBackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Form", "BackColor")));
                FormForeColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Form", "ForeColor")));




                HeaderBackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Header", "BackColor")));
                HeaderForeColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Header", "ForeColor")));

                // The header label reuses the header panel colors instead of reading its own
                // section.
                lblHeaderBackColor = HeaderBackColor;
                lblHeaderForeColor = HeaderForeColor;

                // The subheader background always matches the form background; only its foreground
                // is configurable.
                SubHeaderBackColor = FormBackColor;
                SubHeaderForeColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "SubHeader", "ForeColor")));

                FooterBackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Footer", "BackColor")));
                FooterForeColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Footer", "ForeColor")));

                LabelBackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Label0", "BackColor")));
                LabelForeColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Label0", "ForeColor")));

                TextBackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Text0", "BackColor")));
                TextForeColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Text0", "ForeColor")));

                // These three calls pass a fourth text argument that the plain color reads do not.
                TextFontName = INIAccess.INIRead(IniPath, "Text0", "TextFontName", "Calibri");
                // float.Parse depends on the current culture, so the decimal separator in the file
                // has to match it.
                TextFontSize = float.Parse(INIAccess.INIRead(IniPath, "Text0", "TextFontSize", "10"));
                TextFontStyle = INIAccess.INIRead(IniPath, "Text0", "TextFontStyle", "Bold");

                ButtonBackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Button", "BackColor")));
                ButtonForeColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Button", "ForeColor")));

                // The focus colors and all the grid header, last-row and selection colors pass a
                // fourth argument holding an integer color string; the other color reads pass
                // none.
                TextFocusBackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Focus", "BackColor", "-6440469")));
                TextFocusForColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Focus", "ForeColor", "-16777216")));

                GridViewBackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "GridView", "BackColor")));
                GridViewForeColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "GridView", "ForeColor")));
                GridViewAlternateColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "GridView", "AlternateColor")));
                GridViewHeaderBackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "GridView", "HeaderBackColor", "-2562824")));
                GridViewHeaderForeColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "GridView", "HeaderForeColor", "-16777216")));
                GridViewLastRorBackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "GridView", "LastRowBackColor", "-2562824")));
                GridViewLastRowForeColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "GridView", "LastRowForeColor", "-16777216")));

                GridViewSelectionBackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "GridView", "selectionBackColor", "-2562824")));
                GridViewSelectionForeColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "GridView", "selectionForeColor", "-16777216")));
            }
            catch (Exception aExp)
            {
                // Shows the exception message instead of stopping the form from opening;
                // ApplyTheme continues with whatever values were set.
                MessageBox.Show("Err ~ frmamitheme ~ ReadThemeColor" + aExp.Message);
            }

        }
        #endregion

        #region----------Clear controls-------

        /// <summary>
        /// Empties the form's input controls so it can be reused for a new entry. TextBoxes and
        /// non-date MaskedTextBoxes are cleared; DateTime masked boxes keep their text, so a
        /// prefilled entry date survives. GroupBoxes and Panels are searched recursively.
        /// </summary>
        public static void ClearFormControls(Form aForm)
        {
            foreach (Control aCndForema in aForm.Controls)
            {

                String strename = aCndForema.GetType().ToString();


                if (aCndForema is System.Windows.Forms.TextBox)
                {
                    ((TextBox)aCndForema).Clear();
                }
                else
                    if (aCndForema is System.Windows.Forms.MaskedTextBox)
                    {
                        if (((MaskedTextBox)aCndForema).ValidatingType != typeof(DateTime))
                        {
                            ((MaskedTextBox)aCndForema).Clear();
                        }
                    }
                    else
                        if (aCndForema is System.Windows.Forms.GroupBox)
                        {
                            Clear_GroupBox_Controls((System.Windows.Forms.GroupBox)aCndForema);
                        }
                        else

                            if (aCndForema is System.Windows.Forms.Panel)
                            {
                                Clear_Panel_Controls((System.Windows.Forms.Panel)aCndForema);
                            }
            }
        }

        #endregion ------- clear controls-------

        /// <summary>
        /// Clears text inputs in the group box and recurses into nested tab controls, group boxes
        /// and panels.
        /// </summary>
        static void Clear_GroupBox_Controls(GroupBox ctrl)
        {
            foreach (Control aCndForema in ctrl.Controls)
            {
                if (aCndForema is System.Windows.Forms.TextBox)
                {
                    ((TextBox)aCndForema).Clear();
                }
                else
                    if (aCndForema is System.Windows.Forms.MaskedTextBox)
                    {
                        if (((MaskedTextBox)aCndForema).ValidatingType != typeof(DateTime))
                        {
                            ((MaskedTextBox)aCndForema).Clear();
                        }
                    }
                // This test runs for every child, including one that was just cleared above, since
                // no control is both a text box and a container.
                if (aCndForema is System.Windows.Forms.TabControl)
                {
                    Clear_TabControl_Controls((System.Windows.Forms.TabControl)aCndForema);
                }
                else

                    if (aCndForema is System.Windows.Forms.GroupBox)
                    {
                        Clear_GroupBox_Controls((System.Windows.Forms.GroupBox)aCndForema);
                    }
                    else

                        if (aCndForema is System.Windows.Forms.Panel)
                        {
                            Clear_Panel_Controls((System.Windows.Forms.Panel)aCndForema);
                        }
            }








        }

        /// <summary>
        /// Clears inputs directly inside a tab control and recurses into its tab pages, group boxes
        /// and panels.
        /// </summary>
        static void Clear_TabControl_Controls(TabControl ctrl)
        {
            foreach (Control aCndForema in ctrl.Controls)
            {
                if (aCndForema is System.Windows.Forms.TextBox)
                {
                    ((TextBox)aCndForema).Clear();
                }
                else
                    if (aCndForema is System.Windows.Forms.MaskedTextBox)
                    {
                        if (((MaskedTextBox)aCndForema).ValidatingType != typeof(DateTime))
                        {
                            ((MaskedTextBox)aCndForema).Clear();
                        }
                    }
                    else
                        if (aCndForema is System.Windows.Forms.TabPage)
                        {
                            Clear_TabPage_Controls((System.Windows.Forms.TabPage)aCndForema);
                        }
                        else
                            if (aCndForema is System.Windows.Forms.GroupBox)
                            {
                                Clear_GroupBox_Controls((System.Windows.Forms.GroupBox)aCndForema);
                            }
                            else

                                if (aCndForema is System.Windows.Forms.Panel)
                                {
                                    Clear_Panel_Controls((System.Windows.Forms.Panel)aCndForema);
                                }
            }

        }
        /// <summary>
        /// Clears a tab page's inputs and recurses into its group boxes and panels.
        /// </summary>
        static void Clear_TabPage_Controls(TabPage ctrl)
        {
            foreach (Control aCndForema in ctrl.Controls)
            {
                if (aCndForema is System.Windows.Forms.TextBox)
                {
                    ((TextBox)aCndForema).Clear();
                }
                else
                    if (aCndForema is System.Windows.Forms.MaskedTextBox)
                    {
                        if (((MaskedTextBox)aCndForema).ValidatingType != typeof(DateTime))
                        {
                            ((MaskedTextBox)aCndForema).Clear();
                        }
                    }
                    else
                        if (aCndForema is System.Windows.Forms.GroupBox)
                        {
                            Clear_GroupBox_Controls((System.Windows.Forms.GroupBox)aCndForema);
                        }
                        else

                            if (aCndForema is System.Windows.Forms.Panel)
                            {
                                Clear_Panel_Controls((System.Windows.Forms.Panel)aCndForema);
                            }
            }

        }
        /// <summary>
        /// Clears a panel's inputs and recurses into nested group boxes and panels.
        /// </summary>
        static void Clear_Panel_Controls(Panel ctrl)
        {
            foreach (Control aCndForema in ctrl.Controls)
            {
                if (aCndForema is System.Windows.Forms.TextBox)
                {
                    ((TextBox)aCndForema).Clear();
                }
                else
                    if (aCndForema is System.Windows.Forms.MaskedTextBox)
                    {
                        if (((MaskedTextBox)aCndForema).ValidatingType != typeof(DateTime))
                        {
                            ((MaskedTextBox)aCndForema).Clear();
                        }
                    }
                    else
                        if (aCndForema is System.Windows.Forms.GroupBox)
                        {
                            Clear_GroupBox_Controls((System.Windows.Forms.GroupBox)aCndForema);
                        }
                        else

                            if (aCndForema is System.Windows.Forms.Panel)
                            {
                                Clear_Panel_Controls((System.Windows.Forms.Panel)aCndForema);
                            }
            }

        }



        /// <summary>
        /// Restores the normal text colors when a themed input loses focus, reversing
        /// control_GotFocus or control_GotFocusMasked.
        /// </summary>
        static void control_LostFocus(object sender, EventArgs e)
        {

            Control aControl = (Control)sender;
            if (aControl.Name != "txtSerch")
            {

                aControl.BackColor = TextBackColor;
                aControl.ForeColor = TextForeColor;
            }
        }
        /// <summary>
        /// Runs when a date-typed masked box fails validation and rebuilds the text from the parts
        /// the user typed. The fields are read at character positions 0-1, 3-4 and 6 onward, which
        /// matches a two-two-rest mask.
        /// </summary>
        static void control_TypeValidationCompleted(object sender, TypeValidationEventArgs e)
        {
            try
            {
                Control aControl = (Control)sender;
                // Valid input is left untouched; only rejected text is rewritten.
                if (e.IsValidInput == false)
                {
                    String aWebiste = aControl.Text.ToString();
                    String aMonth = aWebiste.Substring(0, 2).Trim();
                    String aDay = aWebiste.Substring(3, 2).Trim();
                    String aYear = aWebiste.Substring(6).Trim();
                    // Parts left blank fall back to values taken from the current date.
                    int aM = DateTime.Now.Day;
                    int aD = DateTime.Now.Month;
                    int aY = DateTime.Now.Year;
                    if (aMonth != "")
                    {
                        aM = int.Parse(aMonth);
                    }
                    if (aM > 31)
                    {
                        aM = DateTime.Now.Day;
                    }
                    if (aDay != "")
                    {
                        aD = int.Parse(aDay);
                    }
                    if (aYear != "")
                    {
                        aY = int.Parse(aYear);
                    }
                    // A year outside four digits, for example 25, is replaced by the current year.
                    if (aY < 1000 || aY > 9999)
                    {
                        aY = DateTime.Now.Year;
                    }
                    if (aD > 12)
                    {
                        aD = DateTime.Now.Month;
                    }
                    // Each part is zero-padded to at least two digits and joined without
                    // separators, relying on the mask to place them: typed 03 and 07 with a blank
                    // year become 03, 07 and the current year.
                    String aDate = aM.ToString("00") + aD.ToString("00") + aY.ToString("00");
                    // If both of the first two fields are blank, the text is left as it is and
                    // focus returns to the box.
                    if (aMonth.Length > 0 || aDay.Length > 0)
                    {
                        aControl.Text = aDate.ToString();
                    }
                    else
                    {
                        aControl.Focus();


                        return;
                    }


                }
            }
            catch (Exception aExp)
            {
            }
        }
        /// <summary>
        /// Switches a focused text box to the Focus colors read from the INI file; the search box
        /// is excluded by name.
        /// </summary>
        static void control_GotFocus(object sender, EventArgs e)
        {
            Control aControl = (Control)sender;
            if ((aControl.Name != "txtSerch"))
            {

                aControl.BackColor = TextFocusBackColor;
                aControl.ForeColor = TextFocusForColor;



            }
        }


        static void control_GotFocusMasked(object sender, EventArgs e)
        {
            MaskedTextBox ctrl = (MaskedTextBox)sender;

            ctrl.BackColor = TextFocusBackColor;
            ctrl.ForeColor = TextFocusForColor;
            // Moves the caret to the first mask position on entry.
            ctrl.SelectionStart = 0;


        }
        /// <summary>
        /// Any move of a form in the Normal state sets it back to Maximized; a minimized or already
        /// maximized form is not touched.
        /// </summary>
        static void Form_LocationChanged(object sender, EventArgs e)
        {

            System.Windows.Forms.Form aForms = (System.Windows.Forms.Form)sender;
            if (aForms.WindowState == System.Windows.Forms.FormWindowState.Normal)
            {
                aForms.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            }
        }

        static void control_TextChanged(object sender, EventArgs e)
        {
            Control aControl = (Control)sender;
            aControl.Text.Trim();
            aControl.Text.TrimStart();
            aControl.Text.TrimEnd();
        }

        /// <summary>
        /// Disables every control on the form, including nested ones, by passing each top-level
        /// control to DisableControls; the form itself stays enabled.
        /// </summary>
        public static void Disable_AllControls(Form aForm)
        {
            foreach (Control aCndForema in aForm.Controls)
            {
                DisableControls(aCndForema);
            }
        }



        // to disable the form controls
        public static void DisableControls(Control con)
        {
            // Depth first: all descendants are disabled before the control itself, so each nested
            // control ends up with Enabled false.
            foreach (Control aCndForema in con.Controls)
            {
                DisableControls(aCndForema);
            }
            con.Enabled = false;
        }
    }
}

/*
 * Loads a colour scheme from an INI file into static fields, then walks a form's control tree and
 * colours, resizes and positions GroupBoxes, Panels, Buttons, Labels, TextBoxes, ComboBoxes,
 * DataGridViews and TabControls by type and, for some, by Name. The walk is recursive: each
 * container setter sends its children back through the same type checks, so nested layouts of any
 * depth are themed. Layout values found on the way (container widths, the sub-header height) are
 * kept in static fields and read by controls visited later, so results depend on the order of each
 * Controls collection and carry over between forms. A second set of recursive methods clears
 * TextBox contents through the same kinds of containers.
 */
using System;
using System.Data;
using ClassLibrary1;
using System.Windows.Forms;
using System.Drawing;

namespace Weldano
{
public class AmiTheme
{
    #region "Variables"

    public static string Password = "";
    /// <summary>
    /// Width of the last group box named gbContainer, kept as text and turned back into a number
    /// with int.Parse by the pnlSubHeader and pnlFilter branches of SetPanel; it stays "0" until
    /// such a group box is themed, and being static it keeps its value across forms.
    /// </summary>
    private static string GrpContainerWIdth = "0";
    /// <summary>
    /// Width of the last gbWork, read by the txtSerch and imgSerch branches to place those controls
    /// from the right edge; while it is still "0" the search box gets Left = (0 - 300) - 7 = -307.
    /// </summary>
    private static string GroWorkWidth = "0";
    /// <summary>
    /// Height of the last pnlSubHeader (raised to at least 60), used as the top offset of gbWork;
    /// with the starting value 60, gbWork.Top becomes 60 + 12 = 72.
    /// </summary>
    private static int PanelFilterHeight = 60;
    #endregion

    #region "Theme Variables"

    // 'Theme Variables
    private static System.Drawing.Color FormBackColor;
    /// <summary>
    /// This and the other colour fields are filled only by ReadThemeColors, which ApplyTheme calls
    /// before touching any control; until then they hold Color's default empty value.
    /// </summary>
    private static System.Drawing.Color FormForeColor;
    private static System.Drawing.Color HeaderBackColor;
    private static System.Drawing.Color HeaderForeColor;
    private static System.Drawing.Color SubHeaderBackColor;
    private static System.Drawing.Color SubHeaderForeColor;
    private static System.Drawing.Color FooterBackColor;
    private static System.Drawing.Color FooterForeColor;
    private static System.Drawing.Color LabelBackColor;
    private static System.Drawing.Color LabelForeColor;
    /// <summary>
    /// These two are copied from the header colours after the header colours are read.
    /// </summary>
    private static System.Drawing.Color lblHeaderBackColor;
    private static System.Drawing.Color lblHeaderForeColor;
    private static System.Drawing.Color TextBackColor;
    private static System.Drawing.Color TextForeColor;
    private static System.Drawing.Color ButtonBackColor;
    private static System.Drawing.Color ButtonForeColor;
    private static System.Drawing.Color GridViewBackColor;
    private static System.Drawing.Color GridViewForeColor;
    private static System.Drawing.Color GridViewAlternateColor;
    private static System.Drawing.Color TextFocusBackColor;
    /// <summary>
    /// Used only by control_GotFocus, so a themed text box shows these colours while it has focus.
    /// </summary>
    private static System.Drawing.Color TextFocusForColor;
    private static System.Drawing.Color GridViewLastRorBackColor;
    private static System.Drawing.Color GridViewLastRowForeColor;
    /// <summary>
    /// Assigned to every themed grid's DefaultCellStyle selection colours in SetGridView.
    /// </summary>
    public static System.Drawing.Color GridViewSelectionBackColor;
    public static System.Drawing.Color GridViewSelectionForeColor;
    private static System.Drawing.Color GridViewHeaderBackColor;
    private static System.Drawing.Color GridViewHeaderForeColor;
    /// <summary>
    /// When empty, ReadThemeColors fills it with Colors.ini in the application base directory; a
    /// caller can set it before ApplyTheme to read another file, and once filled the path is reused
    /// on later calls.
    /// </summary>
    public static string IniPath = "";
    #endregion

    #region "filtering"
    /// <summary>
    /// Blanks the search box when the mouse rests over it while it still shows the hint text.
    /// </summary>
    private static void txtSerch_MouseHover(object sender, System.EventArgs e)
    {
        TextBox tb = (TextBox)sender;
        // The comparison must match the hint text set in SetTextBox exactly; once the user has
        // typed anything else the text is left alone.
        if (tb.Text == "type what you looking")
            tb.Text = "";
    }
    #endregion

    // 'Apply Theme to the Form
    public static void ApplyTheme(System.Windows.Forms.Form aForm)
    {
        // Sets the caption to the form's Name and rereads every colour from the INI file on each
        // call, so a changed file affects the next themed form. Only direct children are tested
        // here; nested controls are reached through the container setters. PictureBoxes placed
        // directly on the form match none of these branches and are left as they are.
        aForm.Text = aForm.Name;
        ReadThemeColors();
        string thisCtrlName;
        foreach (System.Windows.Forms.Control thisControl in aForm.Controls)
        {
            thisCtrlName = thisControl.GetType().ToString();
            // These form-level settings sit inside the loop, so a form with no child controls
            // keeps its own back colour and control box.
            aForm.BackColor = FormBackColor;
            aForm.ControlBox = false;
            if ((thisControl is System.Windows.Forms.GroupBox))
            {
                SetGroupBox((System.Windows.Forms.GroupBox)thisControl);
            }
            else if ((thisControl is System.Windows.Forms.Panel))
            {
                SetPanel((System.Windows.Forms.Panel)thisControl);
            }
            else if ((thisControl is System.Windows.Forms.Button))
            {
                SetButton((System.Windows.Forms.Button)thisControl);
            }
            else if ((thisControl is System.Windows.Forms.Label))
            {
                SetLabel((System.Windows.Forms.Label)thisControl);
            }
            else if ((thisControl is System.Windows.Forms.TextBox))
            {
                SetTextBox((System.Windows.Forms.TextBox)thisControl);
            }
            else if ((thisControl is System.Windows.Forms.ComboBox))
            {
                SetComboBox((System.Windows.Forms.ComboBox)thisControl);
            }
            else if ((thisControl is System.Windows.Forms.DataGridView))
            {
                SetGridView((System.Windows.Forms.DataGridView)thisControl);
            }
            else if ((thisControl is System.Windows.Forms.TabControl))
            {
                SetTabControl((TabControl)thisControl);
            }
        }

        // After this, moving the form while it is in the Normal state makes Form_LocationChanged
        // maximize it.
        aForm.LocationChanged += Form_LocationChanged;

    }
    /// <summary>
    /// A TabControl's Controls collection holds its TabPage objects; TabPage derives from Panel, so
    /// each page goes through SetPanel, which gives it the form colours and recurses into the
    /// page's own controls.
    /// </summary>
    private static void SetTabControl(System.Windows.Forms.TabControl ctrl)
    {
        foreach (System.Windows.Forms.Control mainControl in ctrl.Controls) {
		if ((mainControl is System.Windows.Forms.GroupBox)) {
			SetGroupBox((System.Windows.Forms.GroupBox)mainControl);
		} else if ((mainControl is System.Windows.Forms.Panel)) {
			SetPanel((System.Windows.Forms.Panel)mainControl);
		} else if ((mainControl is System.Windows.Forms.Button)) {
			SetButton((System.Windows.Forms.Button)mainControl);
		} else if ((mainControl is System.Windows.Forms.Label)) {
			SetLabel((System.Windows.Forms.Label)mainControl);
		} else if ((mainControl is System.Windows.Forms.TextBox)) {
			SetTextBox((System.Windows.Forms.TextBox)mainControl);
		} else if ((mainControl is System.Windows.Forms.ComboBox)) {
			SetComboBox((System.Windows.Forms.ComboBox)mainControl);
		} else if ((mainControl is System.Windows.Forms.DataGridView)) {
			SetGridView((System.Windows.Forms.DataGridView)mainControl);
		} else if ((mainControl is System.Windows.Forms.TabControl)) {
			SetTabControl((TabControl)mainControl);
		}
	}
    }
    private static void SetButton(System.Windows.Forms.Button ctrl)
    {
        // Every button first gets the theme button colours.
        ctrl.BackColor = ButtonBackColor;
        ctrl.ForeColor = ButtonForeColor;
        //show others button
        if (ctrl.Parent.Name == "pnlButtons")
        {

            ctrl.Top = 4;
            ctrl.Height = 24;
            ctrl.ForeColor = System.Drawing.Color.Black;
            ctrl.Font = new System.Drawing.Font("Arial", 8, FontStyle.Bold);
            ctrl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        }
    }
    private static void SetLabel(System.Windows.Forms.Label ctrl)
    {
        // Every label gets LabelForeColor, and three names then override it.
        ctrl.ForeColor = LabelForeColor;
        if (ctrl.Name == "lblHeader")
        {
            ctrl.Left = 0;
            ctrl.Height = 20;
            // Centres the 20-pixel label vertically in its parent with integer division: in a
            // 25-pixel pnlHeader, Top = (25 - 20) / 2 = 2.
            ctrl.Top = (ctrl.Parent.Height - ctrl.Height) / 2;
            ctrl.Width = ctrl.Parent.Width;
            ctrl.BackColor = lblHeaderBackColor;
            ctrl.ForeColor = lblHeaderForeColor;
            ctrl.Font = new System.Drawing.Font("Lucida Handwriting", 10, FontStyle.Regular);
        }
        else if (ctrl.Name == "lblSubHeader")
        {
            ctrl.BackColor = SubHeaderBackColor;
            ctrl.ForeColor = SubHeaderForeColor;
        }
        else if (ctrl.Name == "lblSerch")
        {
            ctrl.ForeColor = System.Drawing.Color.Red;
        }
    }

    /// <summary>
    /// Reached only from SetGroupBox, the one dispatcher with a PictureBox branch, and only a box
    /// named imgSerch is changed. Inside gbWork the width is already recorded, because SetGroupBox
    /// stores it before looping over children, so Left = 1020 - 30 = 990.
    /// </summary>
    private static void SetImageBox(System.Windows.Forms.PictureBox ctrl)
    {
        if (ctrl.Name == "imgSerch")
        {
            ctrl.BackColor = System.Drawing.Color.LightYellow;
            ctrl.Width = 20;
            ctrl.Top = 12;
            int imginc = int.Parse(GroWorkWidth);
            ctrl.Left = imginc - 30;
        }
    }
    /// <summary>
    /// Every text box gets a 3D border. txtSerch becomes the filter box with fixed size, hint text
    /// and a position measured from gbWork's width; every other box gets theme colours plus focus
    /// handlers that swap colours.
    /// </summary>
    private static void SetTextBox(System.Windows.Forms.TextBox ctrl)
    {
        ctrl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        if (ctrl.Name == "txtSerch")
        {
            //this is for filter
            ctrl.ForeColor = System.Drawing.Color.DarkOrange;
            ctrl.BackColor = System.Drawing.Color.LightYellow;
            ctrl.Font = new System.Drawing.Font("arial", 10, FontStyle.Bold);
            ctrl.Width = 300;
            ctrl.Height = 20;
            ctrl.Top = 10;
            ctrl.Font = new Font("Calibri", 11, FontStyle.Regular);
            ctrl.Text = "type what you looking";
            // Puts the caret after the hint text with nothing selected.
            ctrl.Select(ctrl.Text.Length, 0);
            ctrl.MaxLength = 45;
            // Typed characters are converted to lower case, so the box's text reads back in lower
            // case.
            ctrl.CharacterCasing = CharacterCasing.Lower;
            int GroupWidth = int.Parse(GroWorkWidth);
            // Right-aligns the 300-pixel box with a 7-pixel margin: inside a 1020-wide gbWork,
            // Left = (1020 - 300) - 7 = 713.
            ctrl.Left = (GroupWidth - 300) - 7;
            // Hovering clears the hint so the user can type without deleting it first.
            ctrl.MouseHover += txtSerch_MouseHover;
        }
        else
        {
            //other text boxes
            ctrl.BackColor = TextBackColor;
            ctrl.ForeColor = TextForeColor;
            // GotFocus switches to the focus colours and LostFocus sets TextBackColor and
            // TextForeColor again, so leaving a box returns it to the colours from the latest
            // ReadThemeColors.
            ctrl.GotFocus += control_GotFocus;
            ctrl.LostFocus += control_LostFocus;
        }
    }
    /// <summary>
    /// Combo boxes share the text box colours but get no focus handlers and no name-based layout.
    /// </summary>
    private static void SetComboBox(System.Windows.Forms.ComboBox ctrl)
    {
        ctrl.BackColor = TextBackColor;
        ctrl.ForeColor = TextForeColor;
    }

    /// <summary>
    /// Every group box gets the form colours; three names also get fixed layout. Layout is applied
    /// before the child loop, so children see the new size and the width fields just stored.
    /// </summary>
    private static void SetGroupBox(System.Windows.Forms.GroupBox ctrl)
    {
        ctrl.BackColor = FormBackColor;
        ctrl.ForeColor = FormForeColor;
        if (ctrl.Name == "gbMain")
        {
            ctrl.Left = 0;
            ctrl.Top = 0;
            ctrl.Width = ctrl.Parent.Width;
            // Fills the parent except for a 25-pixel strip at the bottom.
            ctrl.Height = ctrl.Parent.Height - 25;
        }
        else if (ctrl.Name == "gbContainer")
        {
            ctrl.Width = 1020;
            // Fixed 1020-pixel width with Left derived from 1010: in a 1280-wide parent, Left =
            // (1280 - 1010) / 2 = 135. The width is stored for the sub-header and filter panels.
            ctrl.Left = (ctrl.Parent.Width - 1010) / 2;
            ctrl.Top = 25;
            ctrl.Height = ctrl.Parent.Height - 80;
            GrpContainerWIdth = ctrl.Width.ToString();
        }
        else if (ctrl.Name == "gbWork")
        {
            ctrl.Width = 1020;
            GroWorkWidth = ctrl.Width.ToString();
            ctrl.Left = (ctrl.Parent.Width - 1010) / 2;
            // Places gbWork 12 pixels below the filter height; this uses the pnlSubHeader height
            // only if that panel was themed earlier, otherwise 60 or a value left from another
            // form.
            ctrl.Top = PanelFilterHeight + 12;

        }

        // This is the only child loop with a PictureBox branch, so imgSerch is positioned only
        // when it sits directly in a group box.
        foreach (System.Windows.Forms.Control mainControl in ctrl.Controls)
        {
            if ((mainControl is System.Windows.Forms.GroupBox))
            {
                SetGroupBox((System.Windows.Forms.GroupBox)mainControl);
            }
            else if ((mainControl is System.Windows.Forms.Panel))
            {
                SetPanel((System.Windows.Forms.Panel)mainControl);
            }
            else if ((mainControl is System.Windows.Forms.Button))
            {
                SetButton((System.Windows.Forms.Button)mainControl);
            }
            else if ((mainControl is System.Windows.Forms.Label))
            {
                SetLabel((System.Windows.Forms.Label)mainControl);
            }
            else if ((mainControl is System.Windows.Forms.TextBox))
            {
                SetTextBox((System.Windows.Forms.TextBox)mainControl);
            }
            else if ((mainControl is System.Windows.Forms.PictureBox))
            {
                SetImageBox((System.Windows.Forms.PictureBox)mainControl);
            }
            else if ((mainControl is System.Windows.Forms.ComboBox))
            {
                SetComboBox((System.Windows.Forms.ComboBox)mainControl);
            }
            else if ((mainControl is System.Windows.Forms.DataGridView))
            {
                SetGridView((System.Windows.Forms.DataGridView)mainControl);
            }
            else if ((mainControl is System.Windows.Forms.TabControl))
            {
                SetTabControl((TabControl)mainControl);
            }
        }
    }

    /// <summary>
    /// Every panel gets the form colours first; five names then get their own layout and colours,
    /// and the child loop recurses.
    /// </summary>
    private static void SetPanel(System.Windows.Forms.Panel ctrl)
    {
        ctrl.BackColor = FormBackColor;
        ctrl.ForeColor = FormForeColor;
        int GroupWidth;
        if (ctrl.Name == "pnlHeader")
        {
            ctrl.Left = 0;
            ctrl.Top = 0;
            // The header strip spans 10 pixels past the parent's width and is 25 pixels high at
            // the top.
            ctrl.Width = ctrl.Parent.Width + 10;
            ctrl.Height = 25;
            ctrl.BackColor = HeaderBackColor;
            ctrl.ForeColor = HeaderForeColor;
            ctrl.BorderStyle = BorderStyle.Fixed3D;
        }
        else if (ctrl.Name == "pnlSubHeader")
        {

            ctrl.Left = (ctrl.Parent.Width - ctrl.Width) / 2;
            ctrl.BackColor = SubHeaderBackColor;
            ctrl.ForeColor = SubHeaderForeColor;
            ctrl.BorderStyle = BorderStyle.FixedSingle;
            ctrl.Top = 10;
            GroupWidth = int.Parse(GrpContainerWIdth);
            // Takes the container width less 10: with a 1020-wide gbContainer the panel becomes
            // 1010 wide, and while the stored width is still "0" the result is -10.
            ctrl.Width = GroupWidth - 10;
            if (ctrl.Height < 60)
            {
                ctrl.Height = 60;
            }
            // Recorded for the gbWork Top calculation in SetGroupBox.
            PanelFilterHeight = ctrl.Height;
        }
        else if (ctrl.Name == "pnlFilter")
        {
            ctrl.Width = 1010;
            // Left is computed while Width is still 1010, which matches the final width when
            // gbContainer is 1020 (1020 - 10 = 1010): in a 1280-wide parent, Left = 135.
            ctrl.Left = (ctrl.Parent.Width - ctrl.Width) / 2;
            ctrl.Top = 0;
            ctrl.BackColor = SubHeaderBackColor;
            ctrl.ForeColor = SubHeaderForeColor;
            GroupWidth = int.Parse(GrpContainerWIdth);
            ctrl.Width = GroupWidth - 10;
            ctrl.BorderStyle = BorderStyle.None;
            // Both sub-header and filter panels are kept at least 60 pixels high; taller panels
            // keep their height.
            if (ctrl.Height < 60)
            {
                ctrl.Height = 60;
            }
        }
        else if (ctrl.Name == "pnlFooter")
        {
            ctrl.Left = 0;
            ctrl.Height = 50;
            ctrl.Top = 600;
            // The last assignment decides: the footer sits on the bottom 50 pixels of its parent
            // and spans its full width.
            ctrl.Top = ctrl.Parent.Height - 50;
            ctrl.Width = ctrl.Parent.Width;
            ctrl.BackColor = FooterBackColor;
            ctrl.ForeColor = FooterForeColor;
            ctrl.BorderStyle = BorderStyle.Fixed3D;
        }
        else if (ctrl.Name == "pnlButtons")
        {
            // Centred by its own width at the top of its parent, 65 pixels high, in footer
            // colours; SetButton then restyles the buttons inside it.
            ctrl.Left = (ctrl.Parent.Width - ctrl.Width) / 2;
            ctrl.Top = 0;
            ctrl.Height = 65;
            ctrl.BackColor = FooterBackColor;
            ctrl.ForeColor = FooterForeColor;
        }

        // Same dispatch as the form loop; PictureBoxes inside panels are not handled.
        foreach (System.Windows.Forms.Control mainControl in ctrl.Controls)
        {
            if ((mainControl is System.Windows.Forms.GroupBox))
            {
                SetGroupBox((System.Windows.Forms.GroupBox)mainControl);
            }
            else if ((mainControl is System.Windows.Forms.Panel))
            {
                SetPanel((System.Windows.Forms.Panel)mainControl);
            }
            else if ((mainControl is System.Windows.Forms.Button))
            {
                SetButton((System.Windows.Forms.Button)mainControl);
            }
            else if ((mainControl is System.Windows.Forms.Label))
            {
                SetLabel((System.Windows.Forms.Label)mainControl);
            }
            else if ((mainControl is System.Windows.Forms.TextBox))
            {
                SetTextBox((System.Windows.Forms.TextBox)mainControl);
            }
            else if ((mainControl is System.Windows.Forms.ComboBox))
            {
                SetComboBox((System.Windows.Forms.ComboBox)mainControl);
            }
            else if ((mainControl is System.Windows.Forms.DataGridView))
            {
                SetGridView((System.Windows.Forms.DataGridView)mainControl);
            }
            else if ((mainControl is System.Windows.Forms.TabControl))
            {
                SetTabControl((TabControl)mainControl);
            }
        }
    }

    /// <summary>
    /// Grid cells are white with black text over a form-coloured background, with bordered headers
    /// in the theme header colours, fixed row-header width and rows the user cannot resize.
    /// </summary>
    private static void SetGridView(System.Windows.Forms.DataGridView ctrl)
    {
        ctrl.BackColor = System.Drawing.Color.White;
        ctrl.ForeColor = System.Drawing.Color.Black;
        ctrl.BackgroundColor = FormBackColor;
        ctrl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        ctrl.AllowUserToResizeRows = false;
        //Set header properties
        ctrl.ColumnHeadersDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        ctrl.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
        ctrl.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
        ctrl.ColumnHeadersDefaultCellStyle.ForeColor = GridViewHeaderForeColor;
        ctrl.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8, FontStyle.Bold);
        ctrl.ColumnHeadersDefaultCellStyle.BackColor = GridViewHeaderBackColor;
        ctrl.RowHeadersDefaultCellStyle.BackColor = GridViewHeaderBackColor;
        ctrl.DefaultCellStyle.SelectionBackColor = GridViewSelectionBackColor;
        ctrl.DefaultCellStyle.SelectionForeColor = GridViewSelectionForeColor;
        // With header visual styles on, WinForms draws headers in the system style and ignores the
        // header BackColor set above, so this is needed for those colours to show.
        ctrl.EnableHeadersVisualStyles = false;
        // set row color
        ctrl.RowsDefaultCellStyle.BackColor = GridViewBackColor;
        // Show Row headers
        ctrl.RowHeadersVisible = true;
        // fixed row header width
        ctrl.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
    }
    /// <summary>
    /// Each value is read as a string, parsed with int.Parse as a 32-bit ARGB value and passed to
    /// Color.FromArgb. A value that is not an integer makes int.Parse throw; the catch shows a
    /// message box, and every field from the failing one onward keeps its previous value.
    /// </summary>
    private static void ReadThemeColors()
    {
        try
        {
            if ((IniPath == ""))
            {
                // Colors.ini beside the executable is the default file; BaseDirectory is
                // concatenated as it stands with no separator added.
                IniPath = AppDomain.CurrentDomain.BaseDirectory + @"Colors.ini";
            }
            // 'Read Colors from the INI File
            FormBackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Form", "BackColor")));
            FormForeColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Form", "ForeColor")));
            HeaderBackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Header", "BackColor")));
            HeaderForeColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Header", "ForeColor")));
            lblHeaderBackColor = HeaderBackColor;
            lblHeaderForeColor = HeaderForeColor;
            // The sub-header background is copied from the form background; no SubHeader BackColor
            // key is read.
            SubHeaderBackColor = FormBackColor;
            SubHeaderForeColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "SubHeader", "ForeColor")));
            FooterBackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Footer", "BackColor")));
            FooterForeColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Footer", "ForeColor")));
            LabelBackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Label0", "BackColor")));
            LabelForeColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Label0", "ForeColor")));
            TextBackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Text0", "BackColor")));
            TextForeColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Text0", "ForeColor")));
            ButtonBackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Button", "BackColor")));
            ButtonForeColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Button", "ForeColor")));
            // The focus, grid header, last-row and selection keys pass a fourth argument to
            // INIAccess.INIRead, a number string in the same ARGB form as the stored values; the
            // other keys pass none.
            TextFocusBackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Focus", "BackColor", "-6440469")));
            TextFocusForColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Focus", "ForeColor", "-16777216")));
            GridViewBackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "GridView", "BackColor")));
            GridViewForeColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "GridView", "ForeColor")));
            GridViewAlternateColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "GridView", "AlternateColor")));
            GridViewHeaderBackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "GridView", "HeaderBackColor", "-2562824")));
            GridViewHeaderForeColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "GridView", "HeaderForeColor", "-16777216")));

            GridViewLastRorBackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "GridView", "LastRowBackColor", "-2562824")));
            GridViewLastRowForeColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "GridView", "LastRowForeColor", "-16777216")));
            //'Set selection in gridview color
            GridViewSelectionBackColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "GridView", "selectionBackColor", "-2562824")));
            GridViewSelectionForeColor = System.Drawing.Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "GridView", "selectionForeColor", "-16777216")));
        }
        catch (Exception ex)
        {
            // The error text is joined directly to the prefix, with no separator.
            MessageBox.Show("Err ~ frmamitheme ~ ReadThemeColor" + ex.Message);
        }
    }

    /// <summary>
    /// //'Clear All Control Stored Values i.e TextBoxes Value
    /// </summary>
    /// <param name="aForm"></param>
    public static void ClearFormControls(System.Windows.Forms.Form aForm)
    {
        // Only TextBoxes are emptied; containers go to the helpers and all other controls are left
        // as they are. An exception ends this loop silently, so controls after the failing one are
        // not cleared.
        try
        {
            string thisCtrlName;
            foreach (System.Windows.Forms.Control thisControl in aForm.Controls)
            {
                thisCtrlName = thisControl.GetType().ToString();
                if ((thisControl is System.Windows.Forms.TextBox))
                {
                    ((System.Windows.Forms.TextBox)thisControl).Clear();
                }
                else if ((thisControl is System.Windows.Forms.GroupBox))
                {
                    Clear_GroupBox_Controls((System.Windows.Forms.GroupBox)thisControl);
                }
                else if ((thisControl is System.Windows.Forms.Panel))
                {
                    Clear_Panel_Controls((System.Windows.Forms.Panel)thisControl);
                }
                else if ((thisControl is System.Windows.Forms.TabControl))
                {
                    Clear_Tab((TabControl)thisControl);
                }
            }
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Same walk as ClearFormControls, but DateTimePickers placed directly on the form are also
    /// reset to the current time; pickers inside containers are untouched because the helpers clear
    /// only TextBoxes.
    /// </summary>
    public static void ClearFormControls_datetime(System.Windows.Forms.Form aForm)
    {
        try
        {
            string thisCtrlName;
            foreach (System.Windows.Forms.Control thisControl in aForm.Controls)
            {
                thisCtrlName = thisControl.GetType().ToString();
                if ((thisControl is System.Windows.Forms.TextBox))
                {
                    ((System.Windows.Forms.TextBox)thisControl).Clear();
                }
                else if ((thisControl is System.Windows.Forms.DateTimePicker))
                {
                    ((System.Windows.Forms.DateTimePicker)thisControl).Value = System.DateTime.Now;
                }
                else if ((thisControl is System.Windows.Forms.GroupBox))
                {
                    Clear_GroupBox_Controls((System.Windows.Forms.GroupBox)thisControl);
                }
                else if ((thisControl is System.Windows.Forms.Panel))
                {
                    Clear_Panel_Controls((System.Windows.Forms.Panel)thisControl);
                }
                else if ((thisControl is System.Windows.Forms.TabControl))
                {
                    Clear_Tab((TabControl)thisControl);
                }
            }
        }
        catch (Exception ex)
        {

        }
    }

    /// <summary>
    /// Recurses through nested group boxes, panels and tab controls; each helper has its own try
    /// block, so a failure inside a nested container stops only that container's walk and the
    /// caller's loop goes on.
    /// </summary>
    private static void Clear_GroupBox_Controls(System.Windows.Forms.GroupBox ctrl)
    {
        try
        {
            foreach (System.Windows.Forms.Control mainControl in ctrl.Controls)
            {
                if ((mainControl is System.Windows.Forms.TextBox))
                {
                    ((System.Windows.Forms.TextBox)mainControl).Clear();
                }
                else if ((mainControl is System.Windows.Forms.GroupBox))
                {
                    Clear_GroupBox_Controls((System.Windows.Forms.GroupBox)mainControl);
                }
                else if ((mainControl is System.Windows.Forms.Panel))
                {
                    Clear_Panel_Controls((System.Windows.Forms.Panel)mainControl);
                }
                else if ((mainControl is System.Windows.Forms.TabControl))
                {
                    Clear_Tab((TabControl)mainControl);
                }
            }
        }
        catch (Exception ex)
        {

        }
    }

    private static void Clear_Panel_Controls(System.Windows.Forms.Panel ctrl)
    {
        try
        {
            foreach (System.Windows.Forms.Control mainControl in ctrl.Controls)
            {
                if ((mainControl is System.Windows.Forms.TextBox))
                {
                    ((System.Windows.Forms.TextBox)mainControl).Clear();
                }
                else if ((mainControl is System.Windows.Forms.GroupBox))
                {
                    Clear_GroupBox_Controls((System.Windows.Forms.GroupBox)mainControl);
                }
                else if ((mainControl is System.Windows.Forms.Panel))
                {
                    Clear_Panel_Controls((System.Windows.Forms.Panel)mainControl);
                }
                else if ((mainControl is System.Windows.Forms.TabControl))
                {
                    Clear_Tab((TabControl)mainControl);
                }
            }
        }
        catch (Exception ex)
        {

        }
    }
    /// <summary>
    /// The direct children are TabPages, which derive from Panel, so each page goes to
    /// Clear_Panel_Controls and its text boxes are cleared there.
    /// </summary>
    private static void Clear_Tab(System.Windows.Forms.TabControl ctrl)
    {
        try
        {
            foreach (System.Windows.Forms.Control mainControl in ctrl.Controls)
            {
                if ((mainControl is System.Windows.Forms.TextBox))
                {
                    ((System.Windows.Forms.TextBox)mainControl).Clear();
                }
                else if ((mainControl is System.Windows.Forms.GroupBox))
                {
                    Clear_GroupBox_Controls((System.Windows.Forms.GroupBox)mainControl);
                }
                else if ((mainControl is System.Windows.Forms.Panel))
                {
                    Clear_Panel_Controls((System.Windows.Forms.Panel)mainControl);
                }
                else if ((mainControl is System.Windows.Forms.TabControl))
                {
                    Clear_Tab((TabControl)mainControl);
                }
            }
        }
        catch (Exception ex)
        {

        }
    }
    /// <summary>
    /// Restores the normal text colours when a themed box loses focus; a control named txtSerch is
    /// skipped, though SetTextBox attaches this handler only to boxes with other names.
    /// </summary>
    private static void control_LostFocus(object sender, System.EventArgs e)
    {
        System.Windows.Forms.Control ctrl = (System.Windows.Forms.Control)sender;
        if (ctrl.Name == "txtSerch")
        {

        }
        else
        {

            ctrl.BackColor = TextBackColor;
            ctrl.ForeColor = TextForeColor;
        }
    }

    /// <summary>
    /// Swaps in the focus colours; the txtSerch branch leaves that control's colours alone.
    /// </summary>
    private static void control_GotFocus(object sender, System.EventArgs e)
    {
        System.Windows.Forms.Control ctrl = (System.Windows.Forms.Control)sender;
        if (ctrl.Name == "txtSerch")
        {


        }
        else
        {
            ctrl.BackColor = TextFocusBackColor;
            ctrl.ForeColor = TextFocusForColor;
        }
    }
    /// <summary>
    /// A form in the Normal state is maximized as soon as its location changes, such as when it is
    /// dragged; minimized or maximized forms are left alone.
    /// </summary>
    private static void Form_LocationChanged(object sender, System.EventArgs e)
    {
        Form frm = (Form)sender;
        if ((frm.WindowState == FormWindowState.Normal))
        {
            frm.WindowState = FormWindowState.Maximized;
        }
    }

}
}

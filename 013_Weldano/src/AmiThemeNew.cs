/*
 * Applies a colour theme and fixed layout to Windows Forms by walking each form's control tree and
 * styling controls by type and by name. ApplyTheme first reloads every colour from an INI file
 * into static fields, then hands top-level controls to SetGroupBox, SetPanel, SetTabControl and
 * the other Set methods, which recurse into children. Width and height values measured on one
 * named container are kept in static fields and read later by sibling or child controls, so the
 * order in which containers are visited decides their layout. ClearFormControls walks group boxes
 * and panels the same way to empty every text box.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
 
using ExpandableGridView;
using ClassLibrary1;
using System.Data.OleDb;
 

namespace Weldano
{
  public class AmiThemeNew
    {
    public static string Password = "";

    private static Color FormBackColor;
    private static Color FormForeColor;

    private static Color HeaderBackColor;
    private static Color HeaderForeColor;

    private static Color SubHeaderBackColor;
    private static Color SubHeaderForeColor;

    private static Color FooterBackColor;
    private static Color FooterForeColor;

    private static Color LabelBackColor;
    private static Color LabelForeColor;

    private static Color lblHeaderBackColor;
    private static Color lblHeaderForeColor;

    private static Color TextBackColor;
    private static Color TextForeColor;

    private static Color ButtonBackColor;
    private static Color ButtonForeColor;

    private static Color GridViewBackColor;
    private static Color GridViewForeColor;
    private static Color GridViewAlternateColor;

    private static Color TextFocusBackColor;
    private static Color TextFocusForColor;

    private static Color GridViewLastRorBackColor;
    private static Color GridViewLastRowForeColor;
    private static Color GridViewHeaderBackColor;
    private static Color GridViewHeaderForeColor;


    public static Color GridViewSelectionBackColor;
    public static Color GridViewSelectionForeColor;

    


    /// <summary>
    /// Widths are kept as strings and parsed with int.Parse wherever used; until gbContainer or
    /// gbWork has been styled they stay "0", which gives dependent controls negative widths or
    /// positions.
    /// </summary>
    static string GrpContainerWIdth = "0";
    static string GroWorkWidth = "0";
    /// <summary>
    /// Written by SetPanel from pnlSubHeader's height and read by SetGroupBox to place gbWork below
    /// it; keeps the last value across forms.
    /// </summary>
    static int PanelFilterHeight = 60;

    /// <summary>
    /// Left empty, ReadThemeColors fills it with Colors.ini in the application base directory; set
    /// it before ApplyTheme to use another file.
    /// </summary>
    public static string IniPath = "";
         
     /// <summary>
     /// Clears the search box only while it still shows the hint text that SetTextBox put there, so
     /// typed text survives a later click.
     /// </summary>
     private static void txtSerch_Click(object sender, EventArgs e)
     {
         Control ctrl = (Control)sender;

         if (ctrl.Text.Equals("type what you looking"))
         {
             ctrl.Text = "";
         }
     }
    

    /// <summary>
    /// Only top-level controls named "bMain" are styled here; every other top-level control and its
    /// children are left untouched.
    /// </summary>
    public static void ApplyTheme(Form aForm)
    {
        aForm.Text = aForm.Name;
        // Colours are re-read from the INI file on every call, so edits to the file take effect on
        // the next form themed.
        ReadThemeColors();


        String aType;

        foreach (Control ctrl in aForm.Controls)
        {
            aType = ctrl.GetType().ToString();
        
            // Set inside the loop, so a form with no controls keeps its own back colour and
            // control box.
            aForm.BackColor = FormBackColor;
            aForm.ControlBox = false;

            if (ctrl.Name == "bMain")
            {

                if (ctrl is GroupBox)
                {
                    SetGroupBox((GroupBox)ctrl);
                }
                else if (ctrl is Panel)
                {
                    SetPanel((Panel)ctrl);
                }
                else if (ctrl is Button)
                {
                    SetButton((Button)ctrl);
                }
                else if (ctrl is Label)
                {
                    SetLabel((Label)ctrl);
                }
                else if (ctrl is TextBox)
                {
                    SetTextBox((TextBox)ctrl);
                }
                else if (ctrl is ComboBox)
                {
                    SetComboBox((ComboBox)ctrl);
                }
                 else if (ctrl is DataGridView)
                {
                    SetGridView((DataGridView)ctrl );
                }
                else if (ctrl is TabControl)
                {
                    SetTabControl((TabControl)ctrl);
                }


            }
        }


 
        // Each call adds another handler, so theming the same form twice subscribes it twice.
        aForm.LocationChanged += new EventHandler(Form_LocationChanged);

 
    }


    /// <summary>
    /// A TabControl's children are its TabPage objects, which derive from Panel, so each page goes
    /// through SetPanel and from there its own controls are styled.
    /// </summary>
    private static void SetTabControl(TabControl ctrl)
    {
        foreach (Control c in ctrl.Controls)
        {

            if (c is GroupBox)
            {
                SetGroupBox((GroupBox)c);
            }
            else if (c is Panel)
            {
                SetPanel((Panel)c);
            }
            else if (c is Button)
            {
                SetButton((Button)c);
            }
            else if (c is Label)
            {
                SetLabel((Label)c);
            }
            else if (c is TextBox)
            {
                SetTextBox((TextBox)c);
            }
            else if (c is ComboBox)
            {
                SetComboBox((ComboBox)c);
            }
            else if (c is DataGridView)
            {
                SetGridView((DataGridView)c);
            }
            else if (c is TabControl)
            {
                SetTabControl((TabControl)c);
            }
             
        }
    }

    /// <summary>
    /// Buttons inside pnlButtons get a fixed strip layout (top 4, height 24) and black text,
    /// overriding the themed fore colour set just before.
    /// </summary>
    private static void SetButton(Button ctrl)
    {
       
        ctrl.BackColor = ButtonBackColor;
        ctrl.ForeColor = ButtonForeColor;
        if ((ctrl.Parent.Name == "pnlButtons"))
        {
            ctrl.Top = 4;
            ctrl.Height = 24;
            ctrl.ForeColor = System.Drawing.Color.Black;
            ctrl.Font = new System.Drawing.Font(@"Arial", 8, FontStyle.Bold);
            ctrl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
     
        }

    }
    /// <summary>
    /// Named labels override the plain label colour: lblHeader becomes a full-width 40-pixel banner
    /// centred vertically in its parent, lblSubHeader takes sub-header colours and lblSerch turns
    /// red.
    /// </summary>
    private static void SetLabel(Label ctrl)
    {
        ctrl.ForeColor = LabelForeColor;

        if (ctrl.Name == "lblHeader")
        {
            ctrl.Left = 0;
            ctrl.Height = 40;
            // Centres the label in its parent; in the 40-pixel pnlHeader this gives Top = (40 -
            // 40) / 2 = 0.
            ctrl.Top = (ctrl.Parent.Height - ctrl.Height) / 2;
            ctrl.Width = ctrl.Parent.Width;
            ctrl.BackColor = lblHeaderBackColor;
            ctrl.ForeColor = lblHeaderForeColor;
            ctrl.Font = new System.Drawing.Font(@"Lucida Handwriting", 18, FontStyle.Regular);
        }

        else if (ctrl.Name == "lblSubHeader")
        {
            ctrl.BackColor = SubHeaderBackColor;
            ctrl.ForeColor = SubHeaderForeColor;
        }
        else if (ctrl.Name == "lblSerch")
        {
            ctrl.ForeColor = Color.Red;
        }

    
    }

    /// <summary>
    /// Places the search icon near the right edge of gbWork; with gbWork at 1010 wide its Left
    /// becomes 1010 - 30 = 980.
    /// </summary>
    private static void SetImageBox(PictureBox ctrl)
    {
        if (ctrl.Name == "imgSerch")
        {
            ctrl.BackColor = Color.LightYellow;
            ctrl.Width = 20;
            ctrl.Top = 12;
            // Reads the width stored when gbWork was styled, so the icon is only placed correctly
            // if gbWork was processed before its contents, which SetGroupBox does.
            int wp=int.Parse(GroWorkWidth);
            ctrl.Left =  wp-30;
        }
    }

    private static void SetTextBox(TextBox ctrl)
    {
        ctrl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            
        // The search box gets its own look, hint text and position instead of the focus colouring
        // given to other text boxes.
        if (ctrl.Name == "txtSerch")
        {
            ctrl.ForeColor = System.Drawing.Color.DarkOrange;
            ctrl.BackColor = System.Drawing.Color.LightYellow;
            ctrl.Font = new System.Drawing.Font(@"arial", 10, FontStyle.Bold);
            ctrl.Width = 300;
            ctrl.Height = 20;
            ctrl.Top = 10; ;


            // Replaces the Arial font set a few lines above, so Calibri is the font that shows.
            ctrl.Font = new System.Drawing.Font(@"Calibri", 11, FontStyle.Regular);
            ctrl.Text = "type what you looking";
            // Puts the caret after the hint text instead of selecting all of it.
            ctrl.Select(ctrl.Text.Length, 0);
            ctrl.MaxLength = 45;
            ctrl.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            int wp2 = int.Parse(GroWorkWidth);
            // Right-aligns the 300-wide box 7 pixels inside gbWork: with the 1010 width that is
            // 1010 - 300 - 7 = 703.
            ctrl.Left = wp2 - 300 - 7;

            // Like the focus handlers below, this subscription is added again each time the same
            // box is themed.
            ctrl.Click += txtSerch_Click;
        }
        else
        {
        ctrl.BackColor = TextBackColor;
        ctrl.ForeColor = TextForeColor;
        // Other text boxes switch to the focus colours while focused and back to the normal text
        // colours on leaving.
        ctrl.GotFocus += control_GotFocus;
        ctrl.LostFocus += control_LostFocus;
        }

    }

    private static void SetComboBox(ComboBox ctrl)
    {
        ctrl.BackColor = TextBackColor;
        ctrl.ForeColor = TextForeColor;

    }
 

    /// <summary>
    /// Sizes three named group boxes, stores widths other controls depend on, then recurses into
    /// children; this is the only walker that also handles PictureBox.
    /// </summary>
    private static void SetGroupBox(GroupBox ctrl)
    {
        ctrl.BackColor = FormBackColor;
        ctrl.ForeColor = FormForeColor;

        if (ctrl.Name == "gbMain")
        {
            ctrl.Left = 0;
            ctrl.Top = 0;
            ctrl.Width = ctrl.Parent.Width;
            // Leaves 25 pixels below the main box inside its parent.
            ctrl.Height = ctrl.Parent.Height - 25;
        }
        else if (ctrl.Name == "gbContainer")
        {
            ctrl.Width = 1018;
            // Centres the fixed 1018 width and shifts it 3 pixels left; in a 1280-wide parent Left
            // = (1280 - 1018) / 2 - 3 = 128.
            ctrl.Left = (ctrl.Parent.Width - 1018) / 2-3;
            ctrl.Top = 40;
            ctrl.Height = ctrl.Parent.Height - 100;


            // Saved for pnlSubHeader and pnlFilter, which size themselves to this width minus 10.
            GrpContainerWIdth = ctrl.Width.ToString();

        }
       
        else if (ctrl.Name == "gbWork")        
        {

            ctrl.Width = 1010;
            GroWorkWidth = ctrl.Width.ToString();
            ctrl.Left = (ctrl.Parent.Width - 1010) / 2;
            // Sits 12 pixels below the height recorded from pnlSubHeader; with the default 60 that
            // is Top 72.
            ctrl.Top =PanelFilterHeight+12;
            
        }
     
     

  
        // Children are styled after the box itself, so a child reading a stored width sees the
        // value set just above.
        foreach (Control c in ctrl.Controls)
        {
            if (c is GroupBox)
            {
                SetGroupBox((GroupBox)c);
            }
            else if (c is Panel)
            {
                SetPanel((Panel)c);
            }
            else if (c is Button)
            {
                SetButton((Button)c);
            }
            else if (c is Label)
            {
                SetLabel((Label)c);
            }
            else if (c is TextBox)
            {
                SetTextBox((TextBox)c);
            }
            //PictureBox ==Image Box
            else if(c is PictureBox)
            {
                SetImageBox((PictureBox)c);
            }
            else if(c is ComboBox)
                {
                  SetComboBox((ComboBox)c);
            }
             else if (c is DataGridView)
            {
                SetGridView((DataGridView)c );
            }
            else if (c is TabControl)
            {
                SetTabControl((TabControl)c);
            }
 
        }
    }

    /// <summary>
    /// Styles a panel by name, then recurses into its children; tab pages also pass through here
    /// and get the form colours.
    /// </summary>
    private static void SetPanel(Panel ctrl)
    {
        ctrl.BackColor = FormBackColor;
        ctrl.ForeColor = FormForeColor;

        // The header bar spans the parent's full width at a fixed height of 40 and uses the header
        // colours.
        if (ctrl.Name == "pnlHeader")
        {
            ctrl.Left = 0;
            ctrl.Top = 0;
            ctrl.Width = ctrl.Parent.Width; 
            ctrl.Height = 40;
            ctrl.BackColor = HeaderBackColor;
            ctrl.ForeColor = HeaderForeColor;
            ctrl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;

        }
        else if (ctrl.Name == "pnlSubHeader")
        {
            ctrl.Width = 1010;
            ctrl.Left = (ctrl.Parent.Width - ctrl.Width) / 2;
            ctrl.BackColor = SubHeaderBackColor;
            ctrl.ForeColor = SubHeaderForeColor;
            ctrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ctrl.Top = 10;


                // Overrides the 1010 width set above with the container width minus 10, so with
                // gbContainer at 1018 the panel is 1008 wide; Left was already computed from 1010.
                int wp=int.Parse(GrpContainerWIdth);
                ctrl.Width=wp-10;

                // Height is raised to at least 60 and then recorded, so gbWork never starts higher
                // than 60 + 12 = 72.
                if (ctrl.Height < 60)
                {
                ctrl.Height = 60;
                }
            
            
            PanelFilterHeight = ctrl.Height;
        }
        else if (ctrl.Name == "pnlFilter")
        {
            ctrl.Width = 1010;
            ctrl.Left = (ctrl.Parent.Width - ctrl.Width) / 2;
            ctrl.Top = 0;
            ctrl.BackColor = SubHeaderBackColor;
            ctrl.ForeColor = SubHeaderForeColor;

            // Same width rule as pnlSubHeader, but its height is not recorded for gbWork.
            int wp = int.Parse(GrpContainerWIdth);
            ctrl.Width = wp - 10;
            ctrl.BorderStyle = System.Windows.Forms.BorderStyle.None;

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
            // Pins the 50-pixel footer to the bottom of its parent; this last assignment decides
            // Top.
            ctrl.Top = ctrl.Parent.Height - 50;
            ctrl.Width = ctrl.Parent.Width;
            ctrl.BackColor = FooterBackColor;
            ctrl.ForeColor = FooterForeColor;
            ctrl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        }
        else if (ctrl.Name == "pnlButtons")
        {
            // Keeps the panel's own width and centres it horizontally in its parent.
            ctrl.Left = (ctrl.Parent.Width - ctrl.Width) / 2;
            ctrl.Top = 0;
            ctrl.Height = 65;
            ctrl.BackColor = FooterBackColor;
            ctrl.ForeColor = FooterForeColor;

        


        }
 

        foreach (Control c in ctrl.Controls)
        {
            if (c is GroupBox)
            {
                SetGroupBox((GroupBox)c);
            }
            else if (c is Panel)
            {
                SetPanel((Panel)c);
            }
            else if (c is Button)
            {
                SetButton((Button)c);
            }
            else if (c is Label)
            {
                SetLabel((Label)c);
            }
            else if (c is TextBox)
            {
                SetTextBox((TextBox)c);
            }
            else if (c is ComboBox)
            {
                SetComboBox((ComboBox)c);
            }
            else if (c is DataGridView)
            {
                SetGridView((DataGridView)c);
            }
            else if (c is TabControl)
            {
                SetTabControl((TabControl)c);
            }
        }
    }
    
    /// <summary>
    /// Grid cells use white and black directly rather than the INI grid colours, while headers,
    /// selection and row background come from the theme.
    /// </summary>
    private static void SetGridView(DataGridView ctrl) 
    {
          ctrl.BackColor = Color.White;
          ctrl.ForeColor = Color.Black;
 
          ctrl.BackgroundColor =FormBackColor;
          ctrl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
          ctrl.AllowUserToResizeRows = false;
          ctrl.ColumnHeadersDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
          ctrl.ColumnHeadersBorderStyle =System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
          ctrl.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;

          ctrl.ColumnHeadersDefaultCellStyle.ForeColor =   GridViewHeaderForeColor ;
          ctrl.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8, FontStyle.Bold);

          
          ctrl.ColumnHeadersDefaultCellStyle.BackColor = GridViewHeaderBackColor ;
          ctrl.RowHeadersDefaultCellStyle.BackColor = GridViewHeaderBackColor   ;
          
          ctrl.DefaultCellStyle.SelectionBackColor =GridViewSelectionBackColor;
          ctrl.DefaultCellStyle.SelectionForeColor = GridViewSelectionForeColor;
 
          // Needed for the custom header colours above to show; with visual styles enabled the
          // system theme draws the headers.
          ctrl.EnableHeadersVisualStyles = false;
          ctrl.RowsDefaultCellStyle .BackColor =GridViewBackColor;

          // Row headers are hidden, so the row-header colour set above only shows if a form turns
          // them back on.
          ctrl.RowHeadersVisible = false;
          ctrl.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
 
 

    }
    
        /// <summary>
        /// Each value is stored as a signed 32-bit ARGB integer and turned into a Color with
        /// Color.FromArgb; keys given a fourth argument have a fallback string used when the key is
        /// absent.
        /// </summary>
        private static void ReadThemeColors()
    {
        try
        {
            if (IniPath == "")
                IniPath = AppDomain.CurrentDomain.BaseDirectory + "Colors.ini";

            // Any exception from reading or parsing a key jumps to the catch, so fields from that
            // key onward keep whatever values they held before.
            FormBackColor = Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Form", "BackColor")));
            FormForeColor = Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Form", "ForeColor")));
            lblHeaderBackColor = HeaderBackColor;
            lblHeaderForeColor = HeaderForeColor;


            HeaderBackColor = Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Header", "BackColor")));
            HeaderForeColor = Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Header", "ForeColor")));

            // The sub-header background always follows the form background, so no SubHeader
            // BackColor key is read.
            SubHeaderBackColor = FormBackColor;


            SubHeaderForeColor = Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "SubHeader", "ForeColor")));
            FooterBackColor = Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Footer", "BackColor")));
            FooterForeColor = Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Footer", "ForeColor")));



            LabelBackColor = Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Label0", "BackColor")));
            LabelForeColor = Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Label0", "ForeColor")));
            TextBackColor = Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Text0", "BackColor")));
            TextForeColor = Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Text0", "ForeColor")));
            ButtonBackColor = Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Button", "BackColor")));
            ButtonForeColor = Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Button", "ForeColor")));
            TextFocusBackColor = Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Focus", "BackColor", "-6440469")));
            TextFocusForColor = Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "Focus", "ForeColor", "-16777216")));
            GridViewBackColor = Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "GridView", "BackColor")));
            GridViewForeColor = Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "GridView", "ForeColor")));
            GridViewAlternateColor = Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "GridView", "AlternateColor")));
            GridViewHeaderBackColor = Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "GridView", "HeaderBackColor", "-2562824")));
            GridViewHeaderForeColor = Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "GridView", "HeaderForeColor", "-16777216")));
            GridViewLastRorBackColor = Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "GridView", "LastRowBackColor", "-2562824")));
            GridViewLastRowForeColor = Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "GridView", "LastRowForeColor", "-16777216")));
           
                GridViewSelectionBackColor = Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "GridView", "selectionBackColor", "-2562824")));
                GridViewSelectionForeColor = Color.FromArgb(int.Parse(INIAccess.INIRead(IniPath, "GridView", "selectionForeColor", "-16777216")));

        }
        catch (Exception ex)
        {
            // Errors are only shown in a message box; theming then continues with the colours
            // already loaded.
            MessageBox.Show("Err ~ frmamitheme ~ ReadThemeColor" + ex.Message);
        }
    }

    /// <summary>
    /// Clears text boxes at any depth inside group boxes and panels; combo boxes keep their values
    /// and tab controls are not entered.
    /// </summary>
    public static void ClearFormControls(Form aForm)
    {
        String aType;
        foreach (Control ctrl in aForm.Controls)
        {
            aType = ctrl.GetType().ToString();

            if (ctrl is TextBox)
            {
                ((TextBox)ctrl).Clear();
            }
            else if (ctrl is GroupBox)
            {
                Clear_GroupBox_Controls((GroupBox)ctrl);
            }
            else if (ctrl is Panel)
            {
                Clear_Panel_Controls((Panel)ctrl);
            }
        }
    }

    /// <summary>
    /// Mirrors Clear_Panel_Controls so nesting of either container type in the other is followed
    /// all the way down.
    /// </summary>
    private static void Clear_GroupBox_Controls(GroupBox ctrl)
    {
        foreach (Control c in ctrl.Controls)
        {
            if (c is TextBox)
            {
                ((TextBox)c).Clear();
            }
            else if (c is GroupBox)
            {
                Clear_GroupBox_Controls((GroupBox)c);
            }
            else if (c is Panel)
            {
                Clear_Panel_Controls((Panel)c);
            }
        }
    }

    private static void Clear_Panel_Controls(Panel ctrl)
    {
        foreach (Control c in ctrl.Controls)
        {
            if (c is TextBox)
            {
                ((TextBox)c).Clear();
            }
            else if (c is GroupBox)
            {
                Clear_GroupBox_Controls((GroupBox)c);
            }
            else if (c is Panel)
            {
               Clear_Panel_Controls((Panel)c);
            }
        }
    }


    #region Events
    //Input Focus
    private static void control_LostFocus(object sender, EventArgs e)
    {

        // The search box is left as it is, so it keeps its fixed yellow and orange look.
        Control ctrl = (Control)sender;
        if (ctrl.Name == "txtSerch")
        {

        }
        else
        {
            ctrl.BackColor = TextBackColor;
            ctrl.ForeColor = TextForeColor;
        }

    }

    //Input Focus
    private static void control_GotFocus(object sender, EventArgs e)
    {

        // Other controls take the focus colours from the INI Focus section, with fallbacks when
        // those keys are missing.
        Control ctrl = (Control)sender;
        if (ctrl.Name == "txtSerch")
        { }
        else
        {
            ctrl.BackColor = TextFocusBackColor;
            ctrl.ForeColor = TextFocusForColor;
        }

    }

    /// <summary>
    /// Whenever the form moves while in Normal state it is switched back to Maximized, which keeps
    /// themed forms maximized.
    /// </summary>
    private static void Form_LocationChanged(object sender, EventArgs e)
    {
  
        Form ctrl = (Form)sender;
 

        if (ctrl.WindowState == FormWindowState.Normal)
        {
            ctrl.WindowState = FormWindowState.Maximized;
           
 
        }
    }
    #endregion
    


    }
}

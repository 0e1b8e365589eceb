/*
 * Declares the controls, a few public state fields and the disposal logic of a Windows Forms form
 * built around one TabControl and eleven declared TabPage fields. Most control sets repeat under a
 * numeric suffix (none, 1, 2, 4, 5, 6). Each such set pairs a sales combo box, cut, metres,
 * pieces, prefix, suffix, invoice, remarks, LR and rate text boxes and two date pickers with an
 * ObbeNixGrid worker lookup and a group combo box, item list grid and add button. A second,
 * generically numbered family (textBox12 to textBox44, comboBox3 to comboBox9, obbeNixGrid2 to
 * obbeNixGrid4) is declared alongside. Dispose frees the component container before the base form
 * releases its own resources.
 */
using System.Windows.Forms;
using Weldano;
using System.Diagnostics;
using ABM_6.Forms;
using System.Net.Mail;
using ClassLibrary1;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Runtime.InteropServices.ComTypes;
using ABM_6.Forms.Process;
namespace ABM_6.Forms.Process
{
    public partial class frmJobworkOutNewForBELSAREX : Form
    {
        /// <summary>
        /// Every control field below is private and has no initializer, so it holds null until
        /// something assigns it. Any code that touches one of these fields before then gets a
        /// NullReferenceException.
        /// </summary>
        private Label label61;
        private Label label60;
        private Label label59;
        /// <summary>
        /// This pair of DateTimePicker fields sits with label57 to label61, obbeNixGrid4 and
        /// weldanoItemListGrid4, the highest-numbered members of the generic family.
        /// </summary>
        private DateTimePicker dateTimePicker8;
        private DateTimePicker dateTimePicker7;
        /// <summary>
        /// The list-grid lookups appear in two kinds: ObbeNixGrid, used for worker selection,
        /// and WeldanoItemListGrid, used for item selection. Each tab pairs one worker grid with
        /// one item grid, so adding a stage means adding both.
        /// </summary>
        private ObbeNix.ObbeNixGrid obbeNixGrid4;
        private Label label58;
        private Label label57;
        private GroupBox groupBox9;
        private Label label54;
        /// <summary>
        /// WeldanoItemListGrid comes from the ObbeNix namespace, as ObbeNixGrid does, and is
        /// reached only through that qualified name rather than through a using directive.
        /// </summary>
        private ObbeNix.WeldanoItemListGrid weldanoItemListGrid4;
        private Label label55;
        private ComboBox comboBox8;
        private TextBox textBox44;
        private Label label56;
        private Button button4;
        private GroupBox groupBox8;
        private Label label53;
        /// <summary>
        /// checkedListBox5 is declared next to the ten text boxes textBox34 to textBox43. This
        /// mirrors the way checkedListBox4 sits beside textBox23 to textBox32.
        /// </summary>
        private CheckedListBox checkedListBox5;
        private TextBox textBox43;
        private TextBox textBox42;
        private TextBox textBox41;
        private TextBox textBox40;
        private TextBox textBox39;
        private TextBox textBox38;
        private TextBox textBox37;
        private TextBox textBox36;
        private TextBox textBox35;
        private TextBox textBox34;
        private Label label52;
        private ComboBox comboBox7;
        private Label label51;
        private Label label50;
        /// <summary>
        /// tabPage7 to tabPage10 are declared here, apart from tabPage1 to tabPage6 and tabPage11.
        /// Declaration order in a class has no effect on which page shows first or how the pages
        /// are laid out.
        /// </summary>
        private TabPage tabPage10;
        private TabPage tabPage9;
        private TabPage tabPage8;
        private TabPage tabPage7;
        private Label label49;
        private Label label48;
        private Label label47;
        private DateTimePicker dateTimePicker6;
        private DateTimePicker dateTimePicker5;
        private ObbeNix.ObbeNixGrid obbeNixGrid3;
        private Label label46;
        private Label label45;
        private GroupBox groupBox7;
        private Label label42;
        private ObbeNix.WeldanoItemListGrid weldanoItemListGrid3;
        private Label label43;
        private ComboBox comboBox6;
        private TextBox textBox33;
        private Label label44;
        private Button button3;
        private GroupBox groupBox6;
        private Label label41;
        private CheckedListBox checkedListBox4;
        private TextBox textBox32;
        private TextBox textBox31;
        private TextBox textBox30;
        private TextBox textBox29;
        private TextBox textBox28;
        private TextBox textBox27;
        private TextBox textBox26;
        private TextBox textBox25;
        private TextBox textBox24;
        private TextBox textBox23;
        private Label label40;
        private ComboBox comboBox5;
        private Label label39;
        private Label label38;
        private TabPage tabPage6;
        private Label label37;
        private TextBox textBox22;
        private Label label36;
        private TextBox textBox21;
        private Label label35;
        private DateTimePicker dateTimePicker4;
        private TextBox textBox20;
        private TextBox textBox19;
        private DateTimePicker dateTimePicker3;
        private TextBox textBox18;
        private ObbeNix.ObbeNixGrid obbeNixGrid2;
        private TextBox textBox17;
        private TextBox textBox16;
        private Label label34;
        private Label label33;
        private Button button2;
        private Label label32;
        private TextBox textBox15;
        private ComboBox comboBox4;
        private Label label31;
        private ObbeNix.WeldanoItemListGrid weldanoItemListGrid2;
        private Label label30;
        private GroupBox groupBox5;
        private GroupBox groupBox4;
        private Label label29;
        private CheckedListBox checkedListBox3;
        private TextBox textBox14;
        private TextBox textBox13;
        private TextBox textBox12;
        private Label label28;
        private ComboBox comboBox3;
        private Label label27;
        private Label label24;
        /// <summary>
        /// pnlHeader and lblHeader are the only fields named for a header. pnlFooter, pnlButtons
        /// and panel1 are declared further down.
        /// </summary>
        private Panel pnlHeader;
        private Label lblHeader;
        /// <summary>
        /// txtid is the unsuffixed member of a run of TextBox fields named txtid, txtid1, txtid2,
        /// txtid4, txtid5 and txtid6. No txtid3 is declared.
        /// </summary>
        private TextBox txtid;
        private Label label21;
        private GroupBox gbContainer;
        /// <summary>
        /// Tabcontrol1 is the single TabControl field. All eleven TabPage fields are TabPage
        /// instances, but the declarations alone do not show which ones are added to it.
        /// </summary>
        private TabControl Tabcontrol1;
        private TabPage tabPage1;
        private Label label7;
        private Label label6;
        /// <summary>
        /// cmbsales begins the unsuffixed entry set. Its counterparts cmbsales1, cmbsales2,
        /// cmbsales4, cmbsales5 and cmbsales6 repeat the same group of text boxes, each with the
        /// matching suffix.
        /// </summary>
        private ComboBox cmbsales;
        private Label label2;
        private TextBox txtCutM;
        private TextBox txtMtrsM;
        private TextBox txtrequiredPcs;
        private TextBox txtPrefix;
        private TextBox txtSuffix;
        private TextBox txtInvoiceNo;
        private TextBox txtInvNo;
        private TextBox txtRemarks;
        private TextBox txtLrNo;
        private TextBox txtInvSuffix;
        private CheckedListBox checkedListBox1;
        private Label label1;
        private GroupBox groupBox2;
        /// <summary>
        /// dataGridView1 is a plain DataGridView. The item and worker lookups (alstGrpItem,
        /// alstWorker) use the ObbeNix grid types instead.
        /// </summary>
        private DataGridView dataGridView1;
        private GroupBox grpentrybox;
        private Label label3;
        /// <summary>
        /// alstGrpItem has suffixed counterparts 1, 2, 4, 5 and 6, each declared next to a cmbGroup
        /// combo box and a BtnAdd button with the same suffix.
        /// </summary>
        private ObbeNix.WeldanoItemListGrid alstGrpItem;
        private Label label18;
        private ComboBox cmbGroup;
        private TextBox txtOPQty;
        private Label label22;
        private Button btnAdd;
        private Label label4;
        private Label label5;
        /// <summary>
        /// alstWorker is an ObbeNixGrid, the same type as alstWorker1, alstWorker2, alstWorker4,
        /// alstWorker5 and alstWorker6.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstWorker;
        private DateTimePicker dtpLrDate;
        private DateTimePicker dtpDate;
        private Label label9;
        private Label label25;
        private Label label26;
        /// <summary>
        /// tabPage2 is followed by the suffix-1 controls, but the grid declared among them is
        /// dataGridView2. Grid numbers do not follow the text-box suffixes, so match controls by
        /// the name itself and not by the digit.
        /// </summary>
        private TabPage tabPage2;
        private Label label8;
        private Label label10;
        private ComboBox cmbsales1;
        private Label label11;
        private TextBox txtCutM1;
        private TextBox txtMtrsM1;
        private TextBox txtrequiredPcs1;
        private TextBox txtPrefix1;
        private TextBox txtSuffix1;
        private TextBox txtInvoiceNo1;
        private TextBox txtInvNo1;
        private TextBox txtRemarks1;
        private TextBox txtLrNo1;
        private TextBox txtInvSuffix1;
        private Label label12;
        private GroupBox groupBox1;
        /// <summary>
        /// dataGridView2 is declared among the suffix-1 fields. In the same way, dataGridView3 sits
        /// with the suffix-2 fields and dataGridView4 with the suffix-4 fields.
        /// </summary>
        private DataGridView dataGridView2;
        private Label label16;
        private Label label17;
        private ObbeNix.ObbeNixGrid alstWorker1;
        private DateTimePicker dtpLrDate1;
        private DateTimePicker dtpDate1;
        private Label label19;
        private Label label20;
        private Label label23;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private Label label74;
        private TextBox txtMtrsM4;
        /// <summary>
        /// These six fields spell out System.Windows.Forms in full. They are the same types as the
        /// unqualified Panel, CheckBox, Button and GroupBox fields, because that namespace is
        /// already imported.
        /// </summary>
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Panel pnlButtons;
        /// <summary>
        /// chkPrintPreview is the only CheckBox field. Its Checked value is false unless something
        /// sets it.
        /// </summary>
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// btnSave and btnCancel are declared next to pnlButtons, but which panel holds them is not
        /// fixed by these declarations.
        /// </summary>
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox gbMain;
        private Label label66;
        private Label label67;
        private Label label68;
        private Label label62;
        private Label label63;
        private ComboBox cmbsales2;
        private Label label64;
        private TextBox txtCutM2;
        private TextBox txtMtrsM2;
        private TextBox txtrequiredPcs2;
        private TextBox txtPrefix2;
        private TextBox txtSuffix2;
        private TextBox txtInvoiceNo2;
        private TextBox txtInvNo2;
        private TextBox txtRemarks2;
        private TextBox txtLrNo2;
        private TextBox txtInvSuffix2;
        private Label label65;
        private GroupBox groupBox10;
        private DataGridView dataGridView3;
        private Label label72;
        private Label label73;
        private ObbeNix.ObbeNixGrid alstWorker2;
        private DateTimePicker dtpLrDate2;
        private DateTimePicker dtpDate2;
        private Label label86;
        private Label label87;
        private Label label88;
        private Label label76;
        private ComboBox cmbsales4;
        private Label label77;
        private TextBox txtCutM4;
        private TextBox txtrequiredPcs4;
        private TextBox txtPrefix4;
        private TextBox txtSuffix4;
        private TextBox txtInvoiceNo4;
        private TextBox txtInvNo4;
        private TextBox txtRemarks4;
        private TextBox txtLrNo4;
        private TextBox txtInvSuffix4;
        private Label label78;
        private GroupBox groupBox12;
        private DataGridView dataGridView4;
        private Label label79;
        private TextBox txtOPQty4;
        private Label label82;
        private Label label83;
        private ObbeNix.ObbeNixGrid alstWorker4;
        private DateTimePicker dtpLrDate4;
        private DateTimePicker dtpDate4;
        private Label label84;
        private Label label85;
        private Label label89;
        /// <summary>
        /// alstItem is an unsuffixed WeldanoItemListGrid separate from alstGrpItem, so the form has
        /// two item lookups of the same type in its unsuffixed set.
        /// </summary>
        private ObbeNix.WeldanoItemListGrid alstItem;
        private Label label75;
        /// <summary>
        /// txtid4 is declared before txtid2 and txtid1. Field order carries no meaning here.
        /// </summary>
        private TextBox txtid4;
        private TextBox txtid2;
        private TextBox txtid1;
        private GroupBox groupBox14;
        /// <summary>
        /// dg1 and dg2 use short names, unlike the dataGridView-numbered grids. They sit with the
        /// colour fields (txtColour, txtColorPcs, btnColor) and the manual-entry fields
        /// (alstManual, cmbManual, txtManualMtrs, txtManualRate).
        /// </summary>
        private DataGridView dg1;
        private TextBox txtColour;
        private TextBox txtColorPcs;
        /// <summary>
        /// btnColor sits with txtColour and txtColorPcs, so the three are declared as one colour
        /// entry group.
        /// </summary>
        private Button btnColor;
        private TextBox txtRate;
        private Label label94;
        private GroupBox groupBox15;
        private Label label96;
        private Label label95;
        /// <summary>
        /// btnManualAdd, txtManualRate, txtManualMtrs, alstManual and cmbManual share the Manual
        /// prefix and form their own entry group, next to groupBox15.
        /// </summary>
        private Button btnManualAdd;
        private TextBox txtManualRate;
        private TextBox txtManualMtrs;
        /// <summary>
        /// alstManual is a third unsuffixed WeldanoItemListGrid, besides alstItem and alstGrpItem.
        /// </summary>
        private ObbeNix.WeldanoItemListGrid alstManual;
        private DataGridView dg2;
        private ComboBox cmbManual;
        private TextBox txtRate1;
        private Label label97;
        private TextBox txtRate2;
        private Label label98;
        private TextBox txtRate4;
        private Label label99;
        private Label label91;
        private Label label90;
        private Label label92;
        private System.Windows.Forms.Panel panel1;
        private Label label100;
        /// <summary>
        /// txtExtraRemarks is written with its fully qualified type, like the panel and button
        /// fields above. It is the same TextBox type.
        /// </summary>
        private System.Windows.Forms.TextBox txtExtraRemarks;
        private TabPage tabPage5;
        private TabPage tabPage11;
        private TextBox txtRate5;
        private Label label101;
        private ComboBox cmbsales5;
        private Label label102;
        private TextBox txtCutM5;
        private TextBox txtrequiredPcs5;
        private TextBox txtPrefix5;
        private TextBox txtSuffix5;
        private TextBox txtInvoiceNo5;
        private TextBox txtInvNo5;
        private TextBox txtRemarks5;
        private TextBox txtLrNo5;
        private TextBox txtInvSuffix5;
        private Label label103;
        private GroupBox groupBox16;
        private DataGridView dataGridView5;
        private Label label104;
        private TextBox txtOPQty5;
        private Label label107;
        private Label label108;
        private DateTimePicker dtpLrDate5;
        private DateTimePicker dtpDate5;
        private Label label109;
        private Label label110;
        private Label label111;
        private Label label112;
        private TextBox txtMtrsM5;
        private ObbeNix.ObbeNixGrid alstWorker5;
        private TextBox txtRate6;
        private Label label113;
        private ComboBox cmbsales6;
        private Label label114;
        private TextBox txtCutM6;
        private TextBox txtrequiredPcs6;
        private TextBox txtPrefix6;
        private TextBox txtSuffix6;
        private TextBox txtInvoiceNo6;
        private TextBox txtInvNo6;
        private TextBox txtRemarks6;
        private TextBox txtLrNo6;
        private TextBox txtInvSuffix6;
        private Label label115;
        private GroupBox groupBox18;
        private DataGridView dataGridView6;
        private Label label116;
        private TextBox txtOPQty6;
        private Label label119;
        private Label label120;
        private DateTimePicker dtpLrDate6;
        private DateTimePicker dtpDate6;
        private Label label121;
        private Label label122;
        private Label label123;
        private Label label124;
        private TextBox txtMtrsM6;
        private ObbeNix.ObbeNixGrid alstWorker6;
        private TextBox txtid6;
        private TextBox txtid5;
        /// <summary>
        /// txtEXRate1 to txtEXRate6 (no 3) each sit beside a label. txtEXRate is the unsuffixed
        /// member, declared further down.
        /// </summary>
        private TextBox txtEXRate1;
        private Label label125;
        private TextBox txtEXRate2;
        private Label label126;
        private TextBox txtEXRate4;
        private Label label127;
        private TextBox txtEXRate5;
        private Label label128;
        private TextBox txtEXRate6;
        private Label label129;
        private TextBox txtJobRemarks1;
        private Label label131;
        /// <summary>
        /// dtpJobIn1 and txtJobRemarks1 begin a pair that repeats for suffixes 2, 4, 5 and 6. No
        /// unsuffixed dtpJobIn or txtJobRemarks is declared.
        /// </summary>
        private DateTimePicker dtpJobIn1;
        private Label label130;
        private TextBox txtJobRemarks2;
        private Label label132;
        private DateTimePicker dtpJobIn2;
        private Label label133;
        private TextBox txtJobRemarks4;
        private Label label134;
        private DateTimePicker dtpJobIn4;
        private Label label135;
        private TextBox txtJobRemarks5;
        private Label label136;
        private DateTimePicker dtpJobIn5;
        private Label label137;
        private TextBox txtJobRemarks6;
        private Label label138;
        private DateTimePicker dtpJobIn6;
        private Label label139;
        /// <summary>
        /// txtEXRate completes the EXRate run for the unsuffixed set. cmbSuppliedby, just below,
        /// has no suffixed copies.
        /// </summary>
        private TextBox txtEXRate;
        private Label label140;
        /// <summary>
        /// cmbSuppliedby is a single ComboBox with no suffixed counterparts, unlike cmbsales and
        /// cmbGroup.
        /// </summary>
        private ComboBox cmbSuppliedby;
        private Label label93;
        private Label label143;
        private TextBox txtTremarks;
        private Label label144;
        private TextBox txttPc;
        private Label label69;
        private Label label13;
        private TextBox txtOPQty2;
        private TextBox txtOPQty1;
        private Label label14;
        private TextBox textBox1;
        private Label label15;
        private TextBox textBox2;
        private ObbeNix.WeldanoItemListGrid weldanoItemListGrid1;
        private Label label70;
        private ComboBox comboBox1;
        private Label label71;
        private Button button1;
        private GroupBox groupBox3;
        private Label label117;
        private TextBox txtTremarks1;
        private Label label118;
        private TextBox txttPc1;
        /// <summary>
        /// alstGrpItem1, cmbGroup1 and BtnAdd1 are declared together with txtTremarks1 and txttPc1.
        /// The same five-field pattern repeats for suffixes 2, 4, 5 and 6.
        /// </summary>
        private ObbeNix.WeldanoItemListGrid alstGrpItem1;
        private Label label141;
        private ComboBox cmbGroup1;
        private Label label142;
        private Button BtnAdd1;
        private Label label80;
        private TextBox textBox3;
        private Label label81;
        private TextBox textBox4;
        private ObbeNix.WeldanoItemListGrid weldanoItemListGrid5;
        private Label label105;
        private ComboBox comboBox2;
        private Label label106;
        private Button button5;
        private GroupBox groupBox11;
        private Label label145;
        private TextBox txtTremarks2;
        private Label label146;
        private TextBox txttPc2;
        private ObbeNix.WeldanoItemListGrid alstGrpItem2;
        private Label label147;
        private ComboBox cmbGroup2;
        private Label label148;
        private Button BtnAdd2;
        private GroupBox groupBox13;
        private Label label149;
        private TextBox txtTremarks4;
        private Label label150;
        private TextBox txttPc4;
        private ObbeNix.WeldanoItemListGrid alstGrpItem4;
        private Label label151;
        private ComboBox cmbGroup4;
        private Label label152;
        private Button BtnAdd4;
        private GroupBox groupBox17;
        private Label label153;
        private TextBox txtTremarks5;
        private Label label154;
        private TextBox txttPc5;
        private ObbeNix.WeldanoItemListGrid alstGrpItem5;
        private Label label155;
        private ComboBox cmbGroup5;
        private Label label156;
        private Button BtnAdd5;
        private GroupBox groupBox19;
        private Label label161;
        private TextBox txtTremarks6;
        private Label label162;
        private TextBox txttPc6;
        private ObbeNix.WeldanoItemListGrid alstGrpItem6;
        private Label label163;
        private ComboBox cmbGroup6;
        private Label label164;
        private Button BtnAdd6;
        private Label label157;
        private TextBox textBox5;
        private Label label158;
        private TextBox textBox6;
        private ObbeNix.WeldanoItemListGrid weldanoItemListGrid6;
        private Label label159;
        private ComboBox comboBox9;
        private Label label160;
        private Button button6;
        /// <summary>
        /// Originaldup, GvId, ItemId, GrpId and DesginId are public fields, so any holder of the
        /// form can read or overwrite them at any time. The string starts as null and the numeric
        /// fields start at zero.
        /// </summary>
        public string Originaldup;
        /// <summary>
        /// LogMessage is private and starts as null. Any code that reads it before assigning it
        /// must handle the null.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// GvId and ItemId are long (64-bit), while GrpId and DesginId are int. Assigning a long to
        /// one of the int fields needs an explicit cast, and an unchecked cast silently truncates
        /// values above Int32.MaxValue.
        /// </summary>
        public long GvId;
        public long ItemId;
        public int GrpId;
        public int DesginId;
        /// <summary>
        /// components is the container that Dispose checks. It starts as null, so the null test in
        /// Dispose is what keeps an unassigned container from throwing.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only when disposing is true, which is the call through
            // Dispose(). On the finalizer path disposing is false, and other managed objects may
            // already have been collected.
            if (disposing && (components != null))
            {
                // Disposing the container disposes every component added to it. Anything never
                // added to components is not released here.
                components.Dispose();
            }
            // base.Dispose runs whether or not a container exists. It lets Form release the window
            // handle and its child controls, so it must run even when components is null.
            base.Dispose(disposing);
        }
    }
}

using System;

using System.Windows.Forms;
using System.Data.Common;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Design;

namespace ABM_6.MDI
{
    public partial class frmPatchHistory1617 
    {
        private void InitializeComponent()
        {
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnCommonPatch = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.gbPatch2 = new System.Windows.Forms.GroupBox();
            this.btnPatch363 = new System.Windows.Forms.Button();
            this.btnPatch362 = new System.Windows.Forms.Button();
            this.btnPatch361 = new System.Windows.Forms.Button();
            this.btnPatch360 = new System.Windows.Forms.Button();
            this.btnPatch359 = new System.Windows.Forms.Button();
            this.btnPatch358 = new System.Windows.Forms.Button();
            this.btnPatch357 = new System.Windows.Forms.Button();
            this.btnPatch356 = new System.Windows.Forms.Button();
            this.btnPatch355 = new System.Windows.Forms.Button();
            this.btnPatch354 = new System.Windows.Forms.Button();
            this.btnPatch353 = new System.Windows.Forms.Button();
            this.btnPatch352 = new System.Windows.Forms.Button();
            this.btnPatch351 = new System.Windows.Forms.Button();
            this.btnPatch350 = new System.Windows.Forms.Button();
            this.btnPatch349 = new System.Windows.Forms.Button();
            this.btnPatch348 = new System.Windows.Forms.Button();
            this.btnPatch347 = new System.Windows.Forms.Button();
            this.btnPatch346 = new System.Windows.Forms.Button();
            this.btnPatch345 = new System.Windows.Forms.Button();
            this.btnPatch344 = new System.Windows.Forms.Button();
            this.btnPatch343 = new System.Windows.Forms.Button();
            this.btnPatch342 = new System.Windows.Forms.Button();
            this.btnPatch341 = new System.Windows.Forms.Button();
            this.btnPatch340 = new System.Windows.Forms.Button();
            this.btnPatch339 = new System.Windows.Forms.Button();
            this.btnPatch338 = new System.Windows.Forms.Button();
            this.btnPatch337 = new System.Windows.Forms.Button();
            this.btnPatch336 = new System.Windows.Forms.Button();
            this.btnPatch335 = new System.Windows.Forms.Button();
            this.btnPatch334 = new System.Windows.Forms.Button();
            this.btnPatch333 = new System.Windows.Forms.Button();
            this.btnPatch332 = new System.Windows.Forms.Button();
            this.btnPatch331 = new System.Windows.Forms.Button();
            this.btnPatch330 = new System.Windows.Forms.Button();
            this.btnPatch329 = new System.Windows.Forms.Button();
            this.btnPatch328 = new System.Windows.Forms.Button();
            this.btnPatch327 = new System.Windows.Forms.Button();
            this.btnPatch326 = new System.Windows.Forms.Button();
            this.btnPatch325 = new System.Windows.Forms.Button();
            this.btnPatch324 = new System.Windows.Forms.Button();
            this.btnPatch323 = new System.Windows.Forms.Button();
            this.btnPatch301 = new System.Windows.Forms.Button();
            this.btnPatch315 = new System.Windows.Forms.Button();
            this.btnPatch316 = new System.Windows.Forms.Button();
            this.btnPatch314 = new System.Windows.Forms.Button();
            this.btnPatch317 = new System.Windows.Forms.Button();
            this.btnPatch313 = new System.Windows.Forms.Button();
            this.btnPatch318 = new System.Windows.Forms.Button();
            this.btnPatch312 = new System.Windows.Forms.Button();
            this.btnPatch319 = new System.Windows.Forms.Button();
            this.btnPatch311 = new System.Windows.Forms.Button();
            this.btnPatch320 = new System.Windows.Forms.Button();
            this.btnPatch310 = new System.Windows.Forms.Button();
            this.btnPatch321 = new System.Windows.Forms.Button();
            this.btnPatch309 = new System.Windows.Forms.Button();
            this.btnPatch322 = new System.Windows.Forms.Button();
            this.btnPatch308 = new System.Windows.Forms.Button();
            this.btnPatch302 = new System.Windows.Forms.Button();
            this.btnPatch307 = new System.Windows.Forms.Button();
            this.btnPatch303 = new System.Windows.Forms.Button();
            this.btnPatch306 = new System.Windows.Forms.Button();
            this.btnPatch304 = new System.Windows.Forms.Button();
            this.btnPatch305 = new System.Windows.Forms.Button();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.gbPatch = new System.Windows.Forms.GroupBox();
            this.btnPatch300 = new System.Windows.Forms.Button();
            this.btnPatch299 = new System.Windows.Forms.Button();
            this.btnPatch298 = new System.Windows.Forms.Button();
            this.btnPatch297 = new System.Windows.Forms.Button();
            this.btnPatch296 = new System.Windows.Forms.Button();
            this.btnPatch295 = new System.Windows.Forms.Button();
            this.btnPatch294 = new System.Windows.Forms.Button();
            this.btnPatch293 = new System.Windows.Forms.Button();
            this.btnPatch292 = new System.Windows.Forms.Button();
            this.btnPatch291 = new System.Windows.Forms.Button();
            this.btnPatch290 = new System.Windows.Forms.Button();
            this.btnPatch289 = new System.Windows.Forms.Button();
            this.btnPatch288 = new System.Windows.Forms.Button();
            this.btnPatch287 = new System.Windows.Forms.Button();
            this.btnPatch286 = new System.Windows.Forms.Button();
            this.btnPatch285 = new System.Windows.Forms.Button();
            this.btnPatch284 = new System.Windows.Forms.Button();
            this.btnPatch283 = new System.Windows.Forms.Button();
            this.btnPatch282 = new System.Windows.Forms.Button();
            this.btnPatch281 = new System.Windows.Forms.Button();
            this.btnPatch280 = new System.Windows.Forms.Button();
            this.btnPatch279 = new System.Windows.Forms.Button();
            this.btnPatch278 = new System.Windows.Forms.Button();
            this.btnPatch277 = new System.Windows.Forms.Button();
            this.btnPatch276 = new System.Windows.Forms.Button();
            this.btnPatch275 = new System.Windows.Forms.Button();
            this.btnPatch274 = new System.Windows.Forms.Button();
            this.btnPatch273 = new System.Windows.Forms.Button();
            this.btnPatch272 = new System.Windows.Forms.Button();
            this.btnPatch271 = new System.Windows.Forms.Button();
            this.btnPatch270 = new System.Windows.Forms.Button();
            this.btnPatch269 = new System.Windows.Forms.Button();
            this.btnPatch268 = new System.Windows.Forms.Button();
            this.btnPatch267 = new System.Windows.Forms.Button();
            this.btnPatch266 = new System.Windows.Forms.Button();
            this.btnPatch265 = new System.Windows.Forms.Button();
            this.btnPatch264 = new System.Windows.Forms.Button();
            this.btnPatch263 = new System.Windows.Forms.Button();
            this.btnPatch262 = new System.Windows.Forms.Button();
            this.btnPatch261 = new System.Windows.Forms.Button();
            this.btnPatch260 = new System.Windows.Forms.Button();
            this.btnPatch259 = new System.Windows.Forms.Button();
            this.btnPatch258 = new System.Windows.Forms.Button();
            this.btnPatch257 = new System.Windows.Forms.Button();
            this.btnPatch256 = new System.Windows.Forms.Button();
            this.btnPatch255 = new System.Windows.Forms.Button();
            this.btnPatch254 = new System.Windows.Forms.Button();
            this.btnPatch253 = new System.Windows.Forms.Button();
            this.btnPatch252 = new System.Windows.Forms.Button();
            this.btnPatch251 = new System.Windows.Forms.Button();
            this.btnPatch250 = new System.Windows.Forms.Button();
            this.btnPatch249 = new System.Windows.Forms.Button();
            this.btnPatch248 = new System.Windows.Forms.Button();
            this.btnPatch247 = new System.Windows.Forms.Button();
            this.btnPatch246 = new System.Windows.Forms.Button();
            this.btnPatch245 = new System.Windows.Forms.Button();
            this.btnPatch244 = new System.Windows.Forms.Button();
            this.btnPatch243 = new System.Windows.Forms.Button();
            this.btnPatch242 = new System.Windows.Forms.Button();
            this.btnPatch241 = new System.Windows.Forms.Button();
            this.btnPatch240 = new System.Windows.Forms.Button();
            this.btnPatch239 = new System.Windows.Forms.Button();
            this.btnPatch238 = new System.Windows.Forms.Button();
            this.btnPatch237 = new System.Windows.Forms.Button();
            this.btnPatch236 = new System.Windows.Forms.Button();
            this.btnPatch235 = new System.Windows.Forms.Button();
            this.btnPatch234 = new System.Windows.Forms.Button();
            this.btnPatch233 = new System.Windows.Forms.Button();
            this.btnPatch232 = new System.Windows.Forms.Button();
            this.btnPatch231 = new System.Windows.Forms.Button();
            this.btnPatch230 = new System.Windows.Forms.Button();
            this.btnPatch229 = new System.Windows.Forms.Button();
            this.btnPatch228 = new System.Windows.Forms.Button();
            this.btnPatch227 = new System.Windows.Forms.Button();
            this.btnPatch226 = new System.Windows.Forms.Button();
            this.btnPatch225 = new System.Windows.Forms.Button();
            this.btnPatch224 = new System.Windows.Forms.Button();
            this.btnPatch223 = new System.Windows.Forms.Button();
            this.btnPatch222 = new System.Windows.Forms.Button();
            this.btnPatch221 = new System.Windows.Forms.Button();
            this.btnPatch220 = new System.Windows.Forms.Button();
            this.btnPatch219 = new System.Windows.Forms.Button();
            this.btnPatch218 = new System.Windows.Forms.Button();
            this.btnPatch217 = new System.Windows.Forms.Button();
            this.btnPatch216 = new System.Windows.Forms.Button();
            this.btnPatch215 = new System.Windows.Forms.Button();
            this.btnPatch214 = new System.Windows.Forms.Button();
            this.btnPatch213 = new System.Windows.Forms.Button();
            this.btnPatch212 = new System.Windows.Forms.Button();
            this.btnPatch211 = new System.Windows.Forms.Button();
            this.btnPatch210 = new System.Windows.Forms.Button();
            this.btnPatch209 = new System.Windows.Forms.Button();
            this.btnPatch208 = new System.Windows.Forms.Button();
            this.btnPatch207 = new System.Windows.Forms.Button();
            this.btnPatch206 = new System.Windows.Forms.Button();
            this.btnPatch205 = new System.Windows.Forms.Button();
            this.btnPatch204 = new System.Windows.Forms.Button();
            this.btnPatch203 = new System.Windows.Forms.Button();
            this.btnPatch202 = new System.Windows.Forms.Button();
            this.btnPatch201 = new System.Windows.Forms.Button();
            this.btnPatch200 = new System.Windows.Forms.Button();
            this.btnPatch199 = new System.Windows.Forms.Button();
            this.btnPatch198 = new System.Windows.Forms.Button();
            this.btnPatch197 = new System.Windows.Forms.Button();
            this.btnPatch196 = new System.Windows.Forms.Button();
            this.btnPatch195 = new System.Windows.Forms.Button();
            this.btnPatch194 = new System.Windows.Forms.Button();
            this.btnPatch193 = new System.Windows.Forms.Button();
            this.btnPatch192 = new System.Windows.Forms.Button();
            this.btnPatch191 = new System.Windows.Forms.Button();
            this.btnPatch190 = new System.Windows.Forms.Button();
            this.btnPatch189 = new System.Windows.Forms.Button();
            this.btnPatch188 = new System.Windows.Forms.Button();
            this.btnPatch187 = new System.Windows.Forms.Button();
            this.btnPatch186 = new System.Windows.Forms.Button();
            this.btnPatch185 = new System.Windows.Forms.Button();
            this.btnPatch184 = new System.Windows.Forms.Button();
            this.btnPatch183 = new System.Windows.Forms.Button();
            this.btnPatch182 = new System.Windows.Forms.Button();
            this.btnPatch181 = new System.Windows.Forms.Button();
            this.btnPatch180 = new System.Windows.Forms.Button();
            this.btnPatch179 = new System.Windows.Forms.Button();
            this.btnPatch178 = new System.Windows.Forms.Button();
            this.btnPatch177 = new System.Windows.Forms.Button();
            this.btnPatch176 = new System.Windows.Forms.Button();
            this.btnPatch175 = new System.Windows.Forms.Button();
            this.btnPatch174 = new System.Windows.Forms.Button();
            this.btnPatch173 = new System.Windows.Forms.Button();
            this.btnPatch172 = new System.Windows.Forms.Button();
            this.btnPatch171 = new System.Windows.Forms.Button();
            this.btnPatch170 = new System.Windows.Forms.Button();
            this.btnPatch169 = new System.Windows.Forms.Button();
            this.btnPatch168 = new System.Windows.Forms.Button();
            this.btnPatch167 = new System.Windows.Forms.Button();
            this.btnPatch166 = new System.Windows.Forms.Button();
            this.btnPatch165 = new System.Windows.Forms.Button();
            this.btnPatch164 = new System.Windows.Forms.Button();
            this.btnPatch163 = new System.Windows.Forms.Button();
            this.btnPatch162 = new System.Windows.Forms.Button();
            this.btnPatch161 = new System.Windows.Forms.Button();
            this.btnPatch160 = new System.Windows.Forms.Button();
            this.btnPatch159 = new System.Windows.Forms.Button();
            this.btnPatch158 = new System.Windows.Forms.Button();
            this.btnPatch157 = new System.Windows.Forms.Button();
            this.btnPatch156 = new System.Windows.Forms.Button();
            this.btnPatch155 = new System.Windows.Forms.Button();
            this.btnPatch154 = new System.Windows.Forms.Button();
            this.btnPatch153 = new System.Windows.Forms.Button();
            this.btnPatch152 = new System.Windows.Forms.Button();
            this.btnPatch151 = new System.Windows.Forms.Button();
            this.btnPatch150 = new System.Windows.Forms.Button();
            this.btnPatch149 = new System.Windows.Forms.Button();
            this.btnPatch148 = new System.Windows.Forms.Button();
            this.btnPatch147 = new System.Windows.Forms.Button();
            this.btnPatch146 = new System.Windows.Forms.Button();
            this.btnPatch145 = new System.Windows.Forms.Button();
            this.btnPatch144 = new System.Windows.Forms.Button();
            this.btnPatch143 = new System.Windows.Forms.Button();
            this.btnPatch142 = new System.Windows.Forms.Button();
            this.btnPatch141 = new System.Windows.Forms.Button();
            this.btnPatch140 = new System.Windows.Forms.Button();
            this.btnPatch139 = new System.Windows.Forms.Button();
            this.btnPatch138 = new System.Windows.Forms.Button();
            this.btnPatch137 = new System.Windows.Forms.Button();
            this.btnPatch136 = new System.Windows.Forms.Button();
            this.btnPatch135 = new System.Windows.Forms.Button();
            this.btnPatch134 = new System.Windows.Forms.Button();
            this.btnPatch133 = new System.Windows.Forms.Button();
            this.btnPatch132 = new System.Windows.Forms.Button();
            this.btnPatch131 = new System.Windows.Forms.Button();
            this.btnPatch130 = new System.Windows.Forms.Button();
            this.btnPatch129 = new System.Windows.Forms.Button();
            this.btnPatch128 = new System.Windows.Forms.Button();
            this.btnPatch127 = new System.Windows.Forms.Button();
            this.btnPatch126 = new System.Windows.Forms.Button();
            this.btnPatch125 = new System.Windows.Forms.Button();
            this.btnPatch124 = new System.Windows.Forms.Button();
            this.btnPatch123 = new System.Windows.Forms.Button();
            this.btnPatch122 = new System.Windows.Forms.Button();
            this.btnPatch121 = new System.Windows.Forms.Button();
            this.btnPatch120 = new System.Windows.Forms.Button();
            this.btnPatch119 = new System.Windows.Forms.Button();
            this.btnPatch118 = new System.Windows.Forms.Button();
            this.btnPatch117 = new System.Windows.Forms.Button();
            this.btnPatch116 = new System.Windows.Forms.Button();
            this.btnPatch115 = new System.Windows.Forms.Button();
            this.btnPatch114 = new System.Windows.Forms.Button();
            this.btnPatch113 = new System.Windows.Forms.Button();
            this.btnPatch112 = new System.Windows.Forms.Button();
            this.btnPatch111 = new System.Windows.Forms.Button();
            this.btnPatch110 = new System.Windows.Forms.Button();
            this.btnPatch109 = new System.Windows.Forms.Button();
            this.btnPatch108 = new System.Windows.Forms.Button();
            this.btnPatch107 = new System.Windows.Forms.Button();
            this.btnPatch106 = new System.Windows.Forms.Button();
            this.btnPatch105 = new System.Windows.Forms.Button();
            this.btnPatch104 = new System.Windows.Forms.Button();
            this.btnPatch103 = new System.Windows.Forms.Button();
            this.btnPatch102 = new System.Windows.Forms.Button();
            this.btnPatch101 = new System.Windows.Forms.Button();
            this.btnPatch100 = new System.Windows.Forms.Button();
            this.btnPatch99 = new System.Windows.Forms.Button();
            this.btnPatch98 = new System.Windows.Forms.Button();
            this.btnPatch97 = new System.Windows.Forms.Button();
            this.btnPatch96 = new System.Windows.Forms.Button();
            this.btnPatch95 = new System.Windows.Forms.Button();
            this.btnPatch94 = new System.Windows.Forms.Button();
            this.btnPatch93 = new System.Windows.Forms.Button();
            this.btnPatch92 = new System.Windows.Forms.Button();
            this.btnPatch91 = new System.Windows.Forms.Button();
            this.btnPatch90 = new System.Windows.Forms.Button();
            this.btnPatch89 = new System.Windows.Forms.Button();
            this.btnPatch88 = new System.Windows.Forms.Button();
            this.btnPatch87 = new System.Windows.Forms.Button();
            this.btnPatch86 = new System.Windows.Forms.Button();
            this.btnPatch85 = new System.Windows.Forms.Button();
            this.btnPatch84 = new System.Windows.Forms.Button();
            this.btnPatch83 = new System.Windows.Forms.Button();
            this.btnPatch82 = new System.Windows.Forms.Button();
            this.btnPatch81 = new System.Windows.Forms.Button();
            this.btnPatch80 = new System.Windows.Forms.Button();
            this.btnPatch79 = new System.Windows.Forms.Button();
            this.btnPatch78 = new System.Windows.Forms.Button();
            this.btnPatch77 = new System.Windows.Forms.Button();
            this.btnPatch76 = new System.Windows.Forms.Button();
            this.btnPatch75 = new System.Windows.Forms.Button();
            this.btnPatch74 = new System.Windows.Forms.Button();
            this.btnPatch73 = new System.Windows.Forms.Button();
            this.btnPatch72 = new System.Windows.Forms.Button();
            this.btnPatch71 = new System.Windows.Forms.Button();
            this.btnPatch70 = new System.Windows.Forms.Button();
            this.btnPatch69 = new System.Windows.Forms.Button();
            this.btnPatch68 = new System.Windows.Forms.Button();
            this.btnPatch67 = new System.Windows.Forms.Button();
            this.btnPatch66 = new System.Windows.Forms.Button();
            this.btnPatch65 = new System.Windows.Forms.Button();
            this.btnPatch64 = new System.Windows.Forms.Button();
            this.btnPatch63 = new System.Windows.Forms.Button();
            this.btnPatch62 = new System.Windows.Forms.Button();
            this.btnPatch61 = new System.Windows.Forms.Button();
            this.btnPatch60 = new System.Windows.Forms.Button();
            this.btnPatch59 = new System.Windows.Forms.Button();
            this.btnPatch58 = new System.Windows.Forms.Button();
            this.btnPatch57 = new System.Windows.Forms.Button();
            this.btnPatch56 = new System.Windows.Forms.Button();
            this.btnPatch55 = new System.Windows.Forms.Button();
            this.btnPatch54 = new System.Windows.Forms.Button();
            this.btnPatch53 = new System.Windows.Forms.Button();
            this.btnPatch52 = new System.Windows.Forms.Button();
            this.btnPatch51 = new System.Windows.Forms.Button();
            this.btnPatch50 = new System.Windows.Forms.Button();
            this.btnPatch49 = new System.Windows.Forms.Button();
            this.btnPatch48 = new System.Windows.Forms.Button();
            this.btnPatch47 = new System.Windows.Forms.Button();
            this.btnPatch46 = new System.Windows.Forms.Button();
            this.btnPatch45 = new System.Windows.Forms.Button();
            this.btnPatch44 = new System.Windows.Forms.Button();
            this.btnPatch43 = new System.Windows.Forms.Button();
            this.btnPatch42 = new System.Windows.Forms.Button();
            this.btnPatch41 = new System.Windows.Forms.Button();
            this.btnPatch40 = new System.Windows.Forms.Button();
            this.btnPatch39 = new System.Windows.Forms.Button();
            this.btnPatch38 = new System.Windows.Forms.Button();
            this.btnPatch37 = new System.Windows.Forms.Button();
            this.btnPatch36 = new System.Windows.Forms.Button();
            this.btnPatch35 = new System.Windows.Forms.Button();
            this.btnPatch34 = new System.Windows.Forms.Button();
            this.btnPatch33 = new System.Windows.Forms.Button();
            this.btnPatch32 = new System.Windows.Forms.Button();
            this.btnPatch31 = new System.Windows.Forms.Button();
            this.btnPatch30 = new System.Windows.Forms.Button();
            this.btnPatch29 = new System.Windows.Forms.Button();
            this.btnPatch28 = new System.Windows.Forms.Button();
            this.btnPatch27 = new System.Windows.Forms.Button();
            this.btnPatch26 = new System.Windows.Forms.Button();
            this.btnPatch25 = new System.Windows.Forms.Button();
            this.btnPatch24 = new System.Windows.Forms.Button();
            this.btnPatch23 = new System.Windows.Forms.Button();
            this.btnPatch22 = new System.Windows.Forms.Button();
            this.btnPatch21 = new System.Windows.Forms.Button();
            this.btnPatch20 = new System.Windows.Forms.Button();
            this.btnPatch19 = new System.Windows.Forms.Button();
            this.btnPatch18 = new System.Windows.Forms.Button();
            this.btnPatch17 = new System.Windows.Forms.Button();
            this.btnPatch16 = new System.Windows.Forms.Button();
            this.btnPatch15 = new System.Windows.Forms.Button();
            this.btnPatch14 = new System.Windows.Forms.Button();
            this.btnPatch13 = new System.Windows.Forms.Button();
            this.btnPatch12 = new System.Windows.Forms.Button();
            this.btnPatch11 = new System.Windows.Forms.Button();
            this.btnPatch10 = new System.Windows.Forms.Button();
            this.btnPatch9 = new System.Windows.Forms.Button();
            this.btnPatch8 = new System.Windows.Forms.Button();
            this.btnPatch7 = new System.Windows.Forms.Button();
            this.btnPatch6 = new System.Windows.Forms.Button();
            this.btnPatch5 = new System.Windows.Forms.Button();
            this.btnPatch4 = new System.Windows.Forms.Button();
            this.btnPatch3 = new System.Windows.Forms.Button();
            this.BtnPatch2 = new System.Windows.Forms.Button();
            this.BtnPatch1 = new System.Windows.Forms.Button();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.gbPatch2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.gbPatch.SuspendLayout();
            this.SuspendLayout();

            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1019, 669);
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnCommonPatch);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
            this.pnlFooter.TabIndex = 2;
            // 
            // btnCommonPatch
            // 
            this.btnCommonPatch.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCommonPatch.Location = new System.Drawing.Point(600, 10);
            this.btnCommonPatch.Name = "btnCommonPatch";
            this.btnCommonPatch.Size = new System.Drawing.Size(180, 26);
            this.btnCommonPatch.TabIndex = 301;
            this.btnCommonPatch.TabStop = false;
            this.btnCommonPatch.Text = "Run Last Patch";
            this.btnCommonPatch.UseVisualStyleBackColor = true;
            this.btnCommonPatch.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Arial Narrow", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(373, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 28);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(6, 13);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 0;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.PowderBlue;
            this.lblHeader.Font = new System.Drawing.Font("Lucida Handwriting", 9.75F);
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(414, 5);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(335, 17);
            this.lblHeader.TabIndex = 0;
            this.lblHeader.Text = "Patch History";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.tabControl1);
            this.gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbWork.Location = new System.Drawing.Point(6, 33);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 582);
            this.gbWork.TabIndex = 1;
            this.gbWork.TabStop = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(5, 8);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1001, 572);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.gbPatch2);
            this.tabPage2.Location = new System.Drawing.Point(4, 24);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(993, 544);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // gbPatch2
            // 
            this.gbPatch2.Controls.Add(this.btnPatch363);
            this.gbPatch2.Controls.Add(this.btnPatch362);
            this.gbPatch2.Controls.Add(this.btnPatch361);
            this.gbPatch2.Controls.Add(this.btnPatch360);
            this.gbPatch2.Controls.Add(this.btnPatch359);
            this.gbPatch2.Controls.Add(this.btnPatch358);
            this.gbPatch2.Controls.Add(this.btnPatch357);
            this.gbPatch2.Controls.Add(this.btnPatch356);
            this.gbPatch2.Controls.Add(this.btnPatch355);
            this.gbPatch2.Controls.Add(this.btnPatch354);
            this.gbPatch2.Controls.Add(this.btnPatch353);
            this.gbPatch2.Controls.Add(this.btnPatch352);
            this.gbPatch2.Controls.Add(this.btnPatch351);
            this.gbPatch2.Controls.Add(this.btnPatch350);
            this.gbPatch2.Controls.Add(this.btnPatch349);
            this.gbPatch2.Controls.Add(this.btnPatch348);
            this.gbPatch2.Controls.Add(this.btnPatch347);
            this.gbPatch2.Controls.Add(this.btnPatch346);
            this.gbPatch2.Controls.Add(this.btnPatch345);
            this.gbPatch2.Controls.Add(this.btnPatch344);
            this.gbPatch2.Controls.Add(this.btnPatch343);
            this.gbPatch2.Controls.Add(this.btnPatch342);
            this.gbPatch2.Controls.Add(this.btnPatch341);
            this.gbPatch2.Controls.Add(this.btnPatch340);
            this.gbPatch2.Controls.Add(this.btnPatch339);
            this.gbPatch2.Controls.Add(this.btnPatch338);
            this.gbPatch2.Controls.Add(this.btnPatch337);
            this.gbPatch2.Controls.Add(this.btnPatch336);
            this.gbPatch2.Controls.Add(this.btnPatch335);
            this.gbPatch2.Controls.Add(this.btnPatch334);
            this.gbPatch2.Controls.Add(this.btnPatch333);
            this.gbPatch2.Controls.Add(this.btnPatch332);
            this.gbPatch2.Controls.Add(this.btnPatch331);
            this.gbPatch2.Controls.Add(this.btnPatch330);
            this.gbPatch2.Controls.Add(this.btnPatch329);
            this.gbPatch2.Controls.Add(this.btnPatch328);
            this.gbPatch2.Controls.Add(this.btnPatch327);
            this.gbPatch2.Controls.Add(this.btnPatch326);
            this.gbPatch2.Controls.Add(this.btnPatch325);
            this.gbPatch2.Controls.Add(this.btnPatch324);
            this.gbPatch2.Controls.Add(this.btnPatch323);
            this.gbPatch2.Controls.Add(this.btnPatch301);
            this.gbPatch2.Controls.Add(this.btnPatch315);
            this.gbPatch2.Controls.Add(this.btnPatch316);
            this.gbPatch2.Controls.Add(this.btnPatch314);
            this.gbPatch2.Controls.Add(this.btnPatch317);
            this.gbPatch2.Controls.Add(this.btnPatch313);
            this.gbPatch2.Controls.Add(this.btnPatch318);
            this.gbPatch2.Controls.Add(this.btnPatch312);
            this.gbPatch2.Controls.Add(this.btnPatch319);
            this.gbPatch2.Controls.Add(this.btnPatch311);
            this.gbPatch2.Controls.Add(this.btnPatch320);
            this.gbPatch2.Controls.Add(this.btnPatch310);
            this.gbPatch2.Controls.Add(this.btnPatch321);
            this.gbPatch2.Controls.Add(this.btnPatch309);
            this.gbPatch2.Controls.Add(this.btnPatch322);
            this.gbPatch2.Controls.Add(this.btnPatch308);
            this.gbPatch2.Controls.Add(this.btnPatch302);
            this.gbPatch2.Controls.Add(this.btnPatch307);
            this.gbPatch2.Controls.Add(this.btnPatch303);
            this.gbPatch2.Controls.Add(this.btnPatch306);
            this.gbPatch2.Controls.Add(this.btnPatch304);
            this.gbPatch2.Controls.Add(this.btnPatch305);
            this.gbPatch2.Location = new System.Drawing.Point(4, 0);
            this.gbPatch2.Name = "gbPatch2";
            this.gbPatch2.Size = new System.Drawing.Size(983, 540);
            this.gbPatch2.TabIndex = 1;
            this.gbPatch2.TabStop = false;
            // 
            // btnPatch363
            // 
            this.btnPatch363.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch363.Location = new System.Drawing.Point(124, 118);
            this.btnPatch363.Name = "btnPatch363";
            this.btnPatch363.Size = new System.Drawing.Size(59, 26);
            this.btnPatch363.TabIndex = 62;
            this.btnPatch363.Text = "6.2_363";
            this.btnPatch363.UseVisualStyleBackColor = true;
            this.btnPatch363.Click += new System.EventHandler(this.btnPatch363_Click);
            // 
            // btnPatch362
            // 
            this.btnPatch362.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch362.Location = new System.Drawing.Point(65, 118);
            this.btnPatch362.Name = "btnPatch362";
            this.btnPatch362.Size = new System.Drawing.Size(59, 26);
            this.btnPatch362.TabIndex = 61;
            this.btnPatch362.Text = "6.2_362";
            this.btnPatch362.UseVisualStyleBackColor = true;
            this.btnPatch362.Click += new System.EventHandler(this.btnPatch362_Click);
            // 
            // btnPatch361
            // 
            this.btnPatch361.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch361.Location = new System.Drawing.Point(6, 118);
            this.btnPatch361.Name = "btnPatch361";
            this.btnPatch361.Size = new System.Drawing.Size(59, 26);
            this.btnPatch361.TabIndex = 60;
            this.btnPatch361.Text = "6.2_361";
            this.btnPatch361.UseVisualStyleBackColor = true;
            this.btnPatch361.Click += new System.EventHandler(this.btnPatch361_Click);
            // 
            // btnPatch360
            // 
            this.btnPatch360.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch360.Location = new System.Drawing.Point(832, 92);
            this.btnPatch360.Name = "btnPatch360";
            this.btnPatch360.Size = new System.Drawing.Size(59, 26);
            this.btnPatch360.TabIndex = 59;
            this.btnPatch360.Text = "6.2_360";
            this.btnPatch360.UseVisualStyleBackColor = true;
            this.btnPatch360.Click += new System.EventHandler(this.btnPatch360_Click);
            // 
            // btnPatch359
            // 
            this.btnPatch359.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch359.Location = new System.Drawing.Point(773, 92);
            this.btnPatch359.Name = "btnPatch359";
            this.btnPatch359.Size = new System.Drawing.Size(59, 26);
            this.btnPatch359.TabIndex = 58;
            this.btnPatch359.Text = "6.2_359";
            this.btnPatch359.UseVisualStyleBackColor = true;
            this.btnPatch359.Click += new System.EventHandler(this.btnPatch359_Click);
            // 
            // btnPatch358
            // 
            this.btnPatch358.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch358.Location = new System.Drawing.Point(714, 92);
            this.btnPatch358.Name = "btnPatch358";
            this.btnPatch358.Size = new System.Drawing.Size(59, 26);
            this.btnPatch358.TabIndex = 57;
            this.btnPatch358.Text = "6.2_358";
            this.btnPatch358.UseVisualStyleBackColor = true;
            this.btnPatch358.Click += new System.EventHandler(this.btnPatch358_Click);
            // 
            // btnPatch357
            // 
            this.btnPatch357.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch357.Location = new System.Drawing.Point(655, 92);
            this.btnPatch357.Name = "btnPatch357";
            this.btnPatch357.Size = new System.Drawing.Size(59, 26);
            this.btnPatch357.TabIndex = 56;
            this.btnPatch357.Text = "6.2_357";
            this.btnPatch357.UseVisualStyleBackColor = true;
            this.btnPatch357.Click += new System.EventHandler(this.btnPatch357_Click);
            // 
            // btnPatch356
            // 
            this.btnPatch356.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch356.Location = new System.Drawing.Point(596, 92);
            this.btnPatch356.Name = "btnPatch356";
            this.btnPatch356.Size = new System.Drawing.Size(59, 26);
            this.btnPatch356.TabIndex = 55;
            this.btnPatch356.Text = "6.2_356";
            this.btnPatch356.UseVisualStyleBackColor = true;
            this.btnPatch356.Click += new System.EventHandler(this.btnPatch356_Click);
            // 
            // btnPatch355
            // 
            this.btnPatch355.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch355.Location = new System.Drawing.Point(537, 92);
            this.btnPatch355.Name = "btnPatch355";
            this.btnPatch355.Size = new System.Drawing.Size(59, 26);
            this.btnPatch355.TabIndex = 54;
            this.btnPatch355.Text = "6.2_355";
            this.btnPatch355.UseVisualStyleBackColor = true;
            this.btnPatch355.Click += new System.EventHandler(this.btnPatch355_Click);
            // 
            // btnPatch354
            // 
            this.btnPatch354.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch354.Location = new System.Drawing.Point(478, 92);
            this.btnPatch354.Name = "btnPatch354";
            this.btnPatch354.Size = new System.Drawing.Size(59, 26);
            this.btnPatch354.TabIndex = 53;
            this.btnPatch354.Text = "6.2_354";
            this.btnPatch354.UseVisualStyleBackColor = true;
            this.btnPatch354.Click += new System.EventHandler(this.btnPatch354_Click);
            // 
            // btnPatch353
            // 
            this.btnPatch353.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch353.Location = new System.Drawing.Point(419, 92);
            this.btnPatch353.Name = "btnPatch353";
            this.btnPatch353.Size = new System.Drawing.Size(59, 26);
            this.btnPatch353.TabIndex = 52;
            this.btnPatch353.Text = "6.2_353";
            this.btnPatch353.UseVisualStyleBackColor = true;
            this.btnPatch353.Click += new System.EventHandler(this.btnPatch353_Click);
            // 
            // btnPatch352
            // 
            this.btnPatch352.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch352.Location = new System.Drawing.Point(360, 92);
            this.btnPatch352.Name = "btnPatch352";
            this.btnPatch352.Size = new System.Drawing.Size(59, 26);
            this.btnPatch352.TabIndex = 51;
            this.btnPatch352.Text = "6.2_352";
            this.btnPatch352.UseVisualStyleBackColor = true;
            this.btnPatch352.Click += new System.EventHandler(this.btnPatch352_Click);
            // 
            // btnPatch351
            // 
            this.btnPatch351.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch351.Location = new System.Drawing.Point(301, 92);
            this.btnPatch351.Name = "btnPatch351";
            this.btnPatch351.Size = new System.Drawing.Size(59, 26);
            this.btnPatch351.TabIndex = 50;
            this.btnPatch351.Text = "6.2_351";
            this.btnPatch351.UseVisualStyleBackColor = true;
            this.btnPatch351.Click += new System.EventHandler(this.btnPatch351_Click);
            // 
            // btnPatch350
            // 
            this.btnPatch350.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch350.Location = new System.Drawing.Point(242, 92);
            this.btnPatch350.Name = "btnPatch350";
            this.btnPatch350.Size = new System.Drawing.Size(59, 26);
            this.btnPatch350.TabIndex = 49;
            this.btnPatch350.Text = "6.2_350";
            this.btnPatch350.UseVisualStyleBackColor = true;
            this.btnPatch350.Click += new System.EventHandler(this.btnPatch350_Click);
            // 
            // btnPatch349
            // 
            this.btnPatch349.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch349.Location = new System.Drawing.Point(183, 92);
            this.btnPatch349.Name = "btnPatch349";
            this.btnPatch349.Size = new System.Drawing.Size(59, 26);
            this.btnPatch349.TabIndex = 48;
            this.btnPatch349.Text = "6.2_349";
            this.btnPatch349.UseVisualStyleBackColor = true;
            this.btnPatch349.Click += new System.EventHandler(this.btnPatch349_Click);
            // 
            // btnPatch348
            // 
            this.btnPatch348.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch348.Location = new System.Drawing.Point(124, 92);
            this.btnPatch348.Name = "btnPatch348";
            this.btnPatch348.Size = new System.Drawing.Size(59, 26);
            this.btnPatch348.TabIndex = 47;
            this.btnPatch348.Text = "6.2_348";
            this.btnPatch348.UseVisualStyleBackColor = true;
            this.btnPatch348.Click += new System.EventHandler(this.btnPatch348_Click);
            // 
            // btnPatch347
            // 
            this.btnPatch347.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch347.Location = new System.Drawing.Point(65, 92);
            this.btnPatch347.Name = "btnPatch347";
            this.btnPatch347.Size = new System.Drawing.Size(59, 26);
            this.btnPatch347.TabIndex = 46;
            this.btnPatch347.Text = "6.2_347";
            this.btnPatch347.UseVisualStyleBackColor = true;
            this.btnPatch347.Click += new System.EventHandler(this.btnPatch347_Click);
            // 
            // btnPatch346
            // 
            this.btnPatch346.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch346.Location = new System.Drawing.Point(6, 92);
            this.btnPatch346.Name = "btnPatch346";
            this.btnPatch346.Size = new System.Drawing.Size(59, 26);
            this.btnPatch346.TabIndex = 45;
            this.btnPatch346.Text = "6.2_346";
            this.btnPatch346.UseVisualStyleBackColor = true;
            this.btnPatch346.Click += new System.EventHandler(this.btnPatch346_Click);
            // 
            // btnPatch345
            // 
            this.btnPatch345.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch345.Location = new System.Drawing.Point(832, 66);
            this.btnPatch345.Name = "btnPatch345";
            this.btnPatch345.Size = new System.Drawing.Size(59, 26);
            this.btnPatch345.TabIndex = 44;
            this.btnPatch345.Text = "6.2_345";
            this.btnPatch345.UseVisualStyleBackColor = true;
            this.btnPatch345.Click += new System.EventHandler(this.btnPatch345_Click);
            // 
            // btnPatch344
            // 
            this.btnPatch344.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch344.Location = new System.Drawing.Point(773, 66);
            this.btnPatch344.Name = "btnPatch344";
            this.btnPatch344.Size = new System.Drawing.Size(59, 26);
            this.btnPatch344.TabIndex = 43;
            this.btnPatch344.Text = "6.2_344";
            this.btnPatch344.UseVisualStyleBackColor = true;
            this.btnPatch344.Click += new System.EventHandler(this.btnPatch344_Click);
            // 
            // btnPatch343
            // 
            this.btnPatch343.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch343.Location = new System.Drawing.Point(714, 66);
            this.btnPatch343.Name = "btnPatch343";
            this.btnPatch343.Size = new System.Drawing.Size(59, 26);
            this.btnPatch343.TabIndex = 42;
            this.btnPatch343.Text = "6.2_343";
            this.btnPatch343.UseVisualStyleBackColor = true;
            this.btnPatch343.Click += new System.EventHandler(this.btnPatch343_Click);
            // 
            // btnPatch342
            // 
            this.btnPatch342.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch342.Location = new System.Drawing.Point(655, 66);
            this.btnPatch342.Name = "btnPatch342";
            this.btnPatch342.Size = new System.Drawing.Size(59, 26);
            this.btnPatch342.TabIndex = 41;
            this.btnPatch342.Text = "6.2_342";
            this.btnPatch342.UseVisualStyleBackColor = true;
            this.btnPatch342.Click += new System.EventHandler(this.btnPatch342_Click);
            // 
            // btnPatch341
            // 
            this.btnPatch341.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch341.Location = new System.Drawing.Point(596, 66);
            this.btnPatch341.Name = "btnPatch341";
            this.btnPatch341.Size = new System.Drawing.Size(59, 26);
            this.btnPatch341.TabIndex = 40;
            this.btnPatch341.Text = "6.2_341";
            this.btnPatch341.UseVisualStyleBackColor = true;
            this.btnPatch341.Click += new System.EventHandler(this.btnPatch341_Click);
            // 
            // btnPatch340
            // 
            this.btnPatch340.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch340.Location = new System.Drawing.Point(537, 66);
            this.btnPatch340.Name = "btnPatch340";
            this.btnPatch340.Size = new System.Drawing.Size(59, 26);
            this.btnPatch340.TabIndex = 39;
            this.btnPatch340.Text = "6.2_340";
            this.btnPatch340.UseVisualStyleBackColor = true;
            this.btnPatch340.Click += new System.EventHandler(this.btnPatch340_Click);
            // 
            // btnPatch339
            // 
            this.btnPatch339.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch339.Location = new System.Drawing.Point(478, 66);
            this.btnPatch339.Name = "btnPatch339";
            this.btnPatch339.Size = new System.Drawing.Size(59, 26);
            this.btnPatch339.TabIndex = 38;
            this.btnPatch339.Text = "6.2_339";
            this.btnPatch339.UseVisualStyleBackColor = true;
            this.btnPatch339.Click += new System.EventHandler(this.btnPatch339_Click);
            // 
            // btnPatch338
            // 
            this.btnPatch338.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch338.Location = new System.Drawing.Point(419, 66);
            this.btnPatch338.Name = "btnPatch338";
            this.btnPatch338.Size = new System.Drawing.Size(59, 26);
            this.btnPatch338.TabIndex = 37;
            this.btnPatch338.Text = "6.2_338";
            this.btnPatch338.UseVisualStyleBackColor = true;
            this.btnPatch338.Click += new System.EventHandler(this.btnPatch338_Click);
            // 
            // btnPatch337
            // 
            this.btnPatch337.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch337.Location = new System.Drawing.Point(360, 66);
            this.btnPatch337.Name = "btnPatch337";
            this.btnPatch337.Size = new System.Drawing.Size(59, 26);
            this.btnPatch337.TabIndex = 36;
            this.btnPatch337.Text = "6.2_337";
            this.btnPatch337.UseVisualStyleBackColor = true;
            this.btnPatch337.Click += new System.EventHandler(this.btnPatch337_Click);
            // 
            // btnPatch336
            // 
            this.btnPatch336.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch336.Location = new System.Drawing.Point(301, 66);
            this.btnPatch336.Name = "btnPatch336";
            this.btnPatch336.Size = new System.Drawing.Size(59, 26);
            this.btnPatch336.TabIndex = 35;
            this.btnPatch336.Text = "6.2_336";
            this.btnPatch336.UseVisualStyleBackColor = true;
            this.btnPatch336.Click += new System.EventHandler(this.btnPatch336_Click);
            // 
            // btnPatch335
            // 
            this.btnPatch335.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch335.Location = new System.Drawing.Point(242, 66);
            this.btnPatch335.Name = "btnPatch335";
            this.btnPatch335.Size = new System.Drawing.Size(59, 26);
            this.btnPatch335.TabIndex = 34;
            this.btnPatch335.Text = "6.2_335";
            this.btnPatch335.UseVisualStyleBackColor = true;
            this.btnPatch335.Click += new System.EventHandler(this.btnPatch335_Click);
            // 
            // btnPatch334
            // 
            this.btnPatch334.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch334.Location = new System.Drawing.Point(183, 66);
            this.btnPatch334.Name = "btnPatch334";
            this.btnPatch334.Size = new System.Drawing.Size(59, 26);
            this.btnPatch334.TabIndex = 33;
            this.btnPatch334.Text = "6.2_334";
            this.btnPatch334.UseVisualStyleBackColor = true;
            this.btnPatch334.Click += new System.EventHandler(this.btnPatch334_Click);
            // 
            // btnPatch333
            // 
            this.btnPatch333.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch333.Location = new System.Drawing.Point(124, 66);
            this.btnPatch333.Name = "btnPatch333";
            this.btnPatch333.Size = new System.Drawing.Size(59, 26);
            this.btnPatch333.TabIndex = 32;
            this.btnPatch333.Text = "6.2_333";
            this.btnPatch333.UseVisualStyleBackColor = true;
            this.btnPatch333.Click += new System.EventHandler(this.btnPatch333_Click);
            // 
            // btnPatch332
            // 
            this.btnPatch332.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch332.Location = new System.Drawing.Point(65, 66);
            this.btnPatch332.Name = "btnPatch332";
            this.btnPatch332.Size = new System.Drawing.Size(59, 26);
            this.btnPatch332.TabIndex = 31;
            this.btnPatch332.Text = "6.2_332";
            this.btnPatch332.UseVisualStyleBackColor = true;
            this.btnPatch332.Click += new System.EventHandler(this.btnPatch332_Click);
            // 
            // btnPatch331
            // 
            this.btnPatch331.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch331.Location = new System.Drawing.Point(6, 66);
            this.btnPatch331.Name = "btnPatch331";
            this.btnPatch331.Size = new System.Drawing.Size(59, 26);
            this.btnPatch331.TabIndex = 30;
            this.btnPatch331.Text = "6.2_331";
            this.btnPatch331.UseVisualStyleBackColor = true;
            this.btnPatch331.Click += new System.EventHandler(this.btnPatch331_Click);
            // 
            // btnPatch330
            // 
            this.btnPatch330.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch330.Location = new System.Drawing.Point(832, 40);
            this.btnPatch330.Name = "btnPatch330";
            this.btnPatch330.Size = new System.Drawing.Size(59, 26);
            this.btnPatch330.TabIndex = 29;
            this.btnPatch330.Text = "6.2_330";
            this.btnPatch330.UseVisualStyleBackColor = true;
            this.btnPatch330.Click += new System.EventHandler(this.btnPatch330_Click);
            // 
            // btnPatch329
            // 
            this.btnPatch329.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch329.Location = new System.Drawing.Point(773, 40);
            this.btnPatch329.Name = "btnPatch329";
            this.btnPatch329.Size = new System.Drawing.Size(59, 26);
            this.btnPatch329.TabIndex = 28;
            this.btnPatch329.Text = "6.2_329";
            this.btnPatch329.UseVisualStyleBackColor = true;
            this.btnPatch329.Click += new System.EventHandler(this.btnPatch329_Click);
            // 
            // btnPatch328
            // 
            this.btnPatch328.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch328.Location = new System.Drawing.Point(714, 40);
            this.btnPatch328.Name = "btnPatch328";
            this.btnPatch328.Size = new System.Drawing.Size(59, 26);
            this.btnPatch328.TabIndex = 27;
            this.btnPatch328.Text = "6.2_328";
            this.btnPatch328.UseVisualStyleBackColor = true;
            this.btnPatch328.Click += new System.EventHandler(this.btnPatch328_Click);
            // 
            // btnPatch327
            // 
            this.btnPatch327.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch327.Location = new System.Drawing.Point(655, 40);
            this.btnPatch327.Name = "btnPatch327";
            this.btnPatch327.Size = new System.Drawing.Size(59, 26);
            this.btnPatch327.TabIndex = 26;
            this.btnPatch327.Text = "6.2_327";
            this.btnPatch327.UseVisualStyleBackColor = true;
            this.btnPatch327.Click += new System.EventHandler(this.btnPatch327_Click);
            // 
            // btnPatch326
            // 
            this.btnPatch326.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch326.Location = new System.Drawing.Point(596, 40);
            this.btnPatch326.Name = "btnPatch326";
            this.btnPatch326.Size = new System.Drawing.Size(59, 26);
            this.btnPatch326.TabIndex = 25;
            this.btnPatch326.Text = "6.2_326";
            this.btnPatch326.UseVisualStyleBackColor = true;
            this.btnPatch326.Click += new System.EventHandler(this.btnPatch326_Click);
            // 
            // btnPatch325
            // 
            this.btnPatch325.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch325.Location = new System.Drawing.Point(537, 40);
            this.btnPatch325.Name = "btnPatch325";
            this.btnPatch325.Size = new System.Drawing.Size(59, 26);
            this.btnPatch325.TabIndex = 24;
            this.btnPatch325.Text = "6.2_325";
            this.btnPatch325.UseVisualStyleBackColor = true;
            this.btnPatch325.Click += new System.EventHandler(this.btnPatch325_Click);
            // 
            // btnPatch324
            // 
            this.btnPatch324.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch324.Location = new System.Drawing.Point(478, 40);
            this.btnPatch324.Name = "btnPatch324";
            this.btnPatch324.Size = new System.Drawing.Size(59, 26);
            this.btnPatch324.TabIndex = 23;
            this.btnPatch324.Text = "6.2_324";
            this.btnPatch324.UseVisualStyleBackColor = true;
            this.btnPatch324.Click += new System.EventHandler(this.btnPatch324_Click);
            // 
            // btnPatch323
            // 
            this.btnPatch323.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch323.Location = new System.Drawing.Point(419, 40);
            this.btnPatch323.Name = "btnPatch323";
            this.btnPatch323.Size = new System.Drawing.Size(59, 26);
            this.btnPatch323.TabIndex = 22;
            this.btnPatch323.Text = "6.2_323";
            this.btnPatch323.UseVisualStyleBackColor = true;
            this.btnPatch323.Click += new System.EventHandler(this.btnPatch323_Click);
            // 
            // btnPatch301
            // 
            this.btnPatch301.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch301.Location = new System.Drawing.Point(6, 14);
            this.btnPatch301.Name = "btnPatch301";
            this.btnPatch301.Size = new System.Drawing.Size(59, 26);
            this.btnPatch301.TabIndex = 0;
            this.btnPatch301.Text = "6.2_301";
            this.btnPatch301.UseVisualStyleBackColor = true;
            this.btnPatch301.Click += new System.EventHandler(this.btnPatch301_Click);
            // 
            // btnPatch315
            // 
            this.btnPatch315.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch315.Location = new System.Drawing.Point(832, 14);
            this.btnPatch315.Name = "btnPatch315";
            this.btnPatch315.Size = new System.Drawing.Size(59, 26);
            this.btnPatch315.TabIndex = 14;
            this.btnPatch315.Text = "6.2_315";
            this.btnPatch315.UseVisualStyleBackColor = true;
            this.btnPatch315.Click += new System.EventHandler(this.btnPatch315_Click);
            // 
            // btnPatch316
            // 
            this.btnPatch316.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch316.Location = new System.Drawing.Point(6, 40);
            this.btnPatch316.Name = "btnPatch316";
            this.btnPatch316.Size = new System.Drawing.Size(59, 26);
            this.btnPatch316.TabIndex = 15;
            this.btnPatch316.Text = "6.2_316";
            this.btnPatch316.UseVisualStyleBackColor = true;
            this.btnPatch316.Click += new System.EventHandler(this.btnPatch316_Click);
            // 
            // btnPatch314
            // 
            this.btnPatch314.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch314.Location = new System.Drawing.Point(773, 14);
            this.btnPatch314.Name = "btnPatch314";
            this.btnPatch314.Size = new System.Drawing.Size(59, 26);
            this.btnPatch314.TabIndex = 13;
            this.btnPatch314.Text = "6.2_314";
            this.btnPatch314.UseVisualStyleBackColor = true;
            this.btnPatch314.Click += new System.EventHandler(this.btnPatch314_Click);
            // 
            // btnPatch317
            // 
            this.btnPatch317.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch317.Location = new System.Drawing.Point(65, 40);
            this.btnPatch317.Name = "btnPatch317";
            this.btnPatch317.Size = new System.Drawing.Size(59, 26);
            this.btnPatch317.TabIndex = 16;
            this.btnPatch317.Text = "6.2_317";
            this.btnPatch317.UseVisualStyleBackColor = true;
            this.btnPatch317.Click += new System.EventHandler(this.btnPatch317_Click);
            // 
            // btnPatch313
            // 
            this.btnPatch313.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch313.Location = new System.Drawing.Point(714, 14);
            this.btnPatch313.Name = "btnPatch313";
            this.btnPatch313.Size = new System.Drawing.Size(59, 26);
            this.btnPatch313.TabIndex = 12;
            this.btnPatch313.Text = "6.2_313";
            this.btnPatch313.UseVisualStyleBackColor = true;
            this.btnPatch313.Click += new System.EventHandler(this.btnPatch313_Click);
            // 
            // btnPatch318
            // 
            this.btnPatch318.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch318.Location = new System.Drawing.Point(124, 40);
            this.btnPatch318.Name = "btnPatch318";
            this.btnPatch318.Size = new System.Drawing.Size(59, 26);
            this.btnPatch318.TabIndex = 17;
            this.btnPatch318.Text = "6.2_318";
            this.btnPatch318.UseVisualStyleBackColor = true;
            this.btnPatch318.Click += new System.EventHandler(this.btnPatch318_Click);
            // 
            // btnPatch312
            // 
            this.btnPatch312.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch312.Location = new System.Drawing.Point(655, 14);
            this.btnPatch312.Name = "btnPatch312";
            this.btnPatch312.Size = new System.Drawing.Size(59, 26);
            this.btnPatch312.TabIndex = 11;
            this.btnPatch312.Text = "6.2_312";
            this.btnPatch312.UseVisualStyleBackColor = true;
            this.btnPatch312.Click += new System.EventHandler(this.btnPatch312_Click);
            // 
            // btnPatch319
            // 
            this.btnPatch319.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch319.Location = new System.Drawing.Point(183, 40);
            this.btnPatch319.Name = "btnPatch319";
            this.btnPatch319.Size = new System.Drawing.Size(59, 26);
            this.btnPatch319.TabIndex = 18;
            this.btnPatch319.Text = "6.2_319";
            this.btnPatch319.UseVisualStyleBackColor = true;
            this.btnPatch319.Click += new System.EventHandler(this.btnPatch319_Click);
            // 
            // btnPatch311
            // 
            this.btnPatch311.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch311.Location = new System.Drawing.Point(596, 14);
            this.btnPatch311.Name = "btnPatch311";
            this.btnPatch311.Size = new System.Drawing.Size(59, 26);
            this.btnPatch311.TabIndex = 10;
            this.btnPatch311.Text = "6.2_311";
            this.btnPatch311.UseVisualStyleBackColor = true;
            this.btnPatch311.Click += new System.EventHandler(this.btnPatch311_Click);
            // 
            // btnPatch320
            // 
            this.btnPatch320.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch320.Location = new System.Drawing.Point(242, 40);
            this.btnPatch320.Name = "btnPatch320";
            this.btnPatch320.Size = new System.Drawing.Size(59, 26);
            this.btnPatch320.TabIndex = 19;
            this.btnPatch320.Text = "6.2_320";
            this.btnPatch320.UseVisualStyleBackColor = true;
            this.btnPatch320.Click += new System.EventHandler(this.btnPatch320_Click);
            // 
            // btnPatch310
            // 
            this.btnPatch310.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch310.Location = new System.Drawing.Point(537, 14);
            this.btnPatch310.Name = "btnPatch310";
            this.btnPatch310.Size = new System.Drawing.Size(59, 26);
            this.btnPatch310.TabIndex = 9;
            this.btnPatch310.Text = "6.2_310";
            this.btnPatch310.UseVisualStyleBackColor = true;
            this.btnPatch310.Click += new System.EventHandler(this.btnPatch310_Click);
            // 
            // btnPatch321
            // 
            this.btnPatch321.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch321.Location = new System.Drawing.Point(301, 40);
            this.btnPatch321.Name = "btnPatch321";
            this.btnPatch321.Size = new System.Drawing.Size(59, 26);
            this.btnPatch321.TabIndex = 20;
            this.btnPatch321.Text = "6.2_321";
            this.btnPatch321.UseVisualStyleBackColor = true;
            this.btnPatch321.Click += new System.EventHandler(this.btnPatch321_Click);
            // 
            // btnPatch309
            // 
            this.btnPatch309.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch309.Location = new System.Drawing.Point(478, 14);
            this.btnPatch309.Name = "btnPatch309";
            this.btnPatch309.Size = new System.Drawing.Size(59, 26);
            this.btnPatch309.TabIndex = 8;
            this.btnPatch309.Text = "6.2_309";
            this.btnPatch309.UseVisualStyleBackColor = true;
            this.btnPatch309.Click += new System.EventHandler(this.btnPatch309_Click);
            // 
            // btnPatch322
            // 
            this.btnPatch322.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch322.Location = new System.Drawing.Point(360, 40);
            this.btnPatch322.Name = "btnPatch322";
            this.btnPatch322.Size = new System.Drawing.Size(59, 26);
            this.btnPatch322.TabIndex = 21;
            this.btnPatch322.Text = "6.2_322";
            this.btnPatch322.UseVisualStyleBackColor = true;
            this.btnPatch322.Click += new System.EventHandler(this.btnPatch322_Click);
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();

        }
    }
}

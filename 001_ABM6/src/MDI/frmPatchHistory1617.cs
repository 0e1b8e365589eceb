/*
 * Sets font, position, size, label and click handler for patch buttons, and adds them to the group
 * box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ABM_6.MDI
{
    public partial class frmPatchHistory1617 : Form
    {
        #region designer
        private void InitializeComponentPart2()
        {
            // 
            // btnPatch308
            // 
            this.btnPatch308.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch308.Location = new System.Drawing.Point(419, 14);
            this.btnPatch308.Name = "btnPatch308";
            this.btnPatch308.Size = new System.Drawing.Size(59, 26);
            this.btnPatch308.TabIndex = 7;
            this.btnPatch308.Text = "6.2_308";
            this.btnPatch308.UseVisualStyleBackColor = true;
            this.btnPatch308.Click += new System.EventHandler(this.btnPatch308_Click);
            // 
            // btnPatch302
            // 
            this.btnPatch302.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch302.Location = new System.Drawing.Point(65, 14);
            this.btnPatch302.Name = "btnPatch302";
            this.btnPatch302.Size = new System.Drawing.Size(59, 26);
            this.btnPatch302.TabIndex = 1;
            this.btnPatch302.Text = "6.2_302";
            this.btnPatch302.UseVisualStyleBackColor = true;
            this.btnPatch302.Click += new System.EventHandler(this.btnPatch302_Click);
            // 
            // btnPatch307
            // 
            this.btnPatch307.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch307.Location = new System.Drawing.Point(360, 14);
            this.btnPatch307.Name = "btnPatch307";
            this.btnPatch307.Size = new System.Drawing.Size(59, 26);
            this.btnPatch307.TabIndex = 6;
            this.btnPatch307.Text = "6.2_307";
            this.btnPatch307.UseVisualStyleBackColor = true;
            this.btnPatch307.Click += new System.EventHandler(this.btnPatch307_Click);
            // 
            // btnPatch303
            // 
            this.btnPatch303.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch303.Location = new System.Drawing.Point(124, 14);
            this.btnPatch303.Name = "btnPatch303";
            this.btnPatch303.Size = new System.Drawing.Size(59, 26);
            this.btnPatch303.TabIndex = 2;
            this.btnPatch303.Text = "6.2_303";
            this.btnPatch303.UseVisualStyleBackColor = true;
            this.btnPatch303.Click += new System.EventHandler(this.btnPatch303_Click);
            // 
            // btnPatch306
            // 
            this.btnPatch306.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch306.Location = new System.Drawing.Point(301, 14);
            this.btnPatch306.Name = "btnPatch306";
            this.btnPatch306.Size = new System.Drawing.Size(59, 26);
            this.btnPatch306.TabIndex = 5;
            this.btnPatch306.Text = "6.2_306";
            this.btnPatch306.UseVisualStyleBackColor = true;
            this.btnPatch306.Click += new System.EventHandler(this.btnPatch306_Click);
            // 
            // btnPatch304
            // 
            this.btnPatch304.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch304.Location = new System.Drawing.Point(183, 14);
            this.btnPatch304.Name = "btnPatch304";
            this.btnPatch304.Size = new System.Drawing.Size(59, 26);
            this.btnPatch304.TabIndex = 3;
            this.btnPatch304.Text = "6.2_304";
            this.btnPatch304.UseVisualStyleBackColor = true;
            this.btnPatch304.Click += new System.EventHandler(this.btnPatch304_Click);
            // 
            // btnPatch305
            // 
            this.btnPatch305.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch305.Location = new System.Drawing.Point(242, 14);
            this.btnPatch305.Name = "btnPatch305";
            this.btnPatch305.Size = new System.Drawing.Size(59, 26);
            this.btnPatch305.TabIndex = 4;
            this.btnPatch305.Text = "6.2_305";
            this.btnPatch305.UseVisualStyleBackColor = true;
            this.btnPatch305.Click += new System.EventHandler(this.btnPatch305_Click);
            //
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.gbPatch);
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(993, 544);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // gbPatch
            // 
            this.gbPatch.Controls.Add(this.btnPatch300);
            this.gbPatch.Controls.Add(this.btnPatch299);
            this.gbPatch.Controls.Add(this.btnPatch298);
            this.gbPatch.Controls.Add(this.btnPatch297);
            this.gbPatch.Controls.Add(this.btnPatch296);
            this.gbPatch.Controls.Add(this.btnPatch295);
            this.gbPatch.Controls.Add(this.btnPatch294);
            this.gbPatch.Controls.Add(this.btnPatch293);
            this.gbPatch.Controls.Add(this.btnPatch292);
            this.gbPatch.Controls.Add(this.btnPatch291);
            this.gbPatch.Controls.Add(this.btnPatch290);
            this.gbPatch.Controls.Add(this.btnPatch289);
            this.gbPatch.Controls.Add(this.btnPatch288);
            this.gbPatch.Controls.Add(this.btnPatch287);
            this.gbPatch.Controls.Add(this.btnPatch286);
            this.gbPatch.Controls.Add(this.btnPatch285);
            this.gbPatch.Controls.Add(this.btnPatch284);
            this.gbPatch.Controls.Add(this.btnPatch283);
            this.gbPatch.Controls.Add(this.btnPatch282);
            this.gbPatch.Controls.Add(this.btnPatch281);
            this.gbPatch.Controls.Add(this.btnPatch280);
            this.gbPatch.Controls.Add(this.btnPatch279);
            this.gbPatch.Controls.Add(this.btnPatch278);
            this.gbPatch.Controls.Add(this.btnPatch277);
            this.gbPatch.Controls.Add(this.btnPatch276);
            this.gbPatch.Controls.Add(this.btnPatch275);
            this.gbPatch.Controls.Add(this.btnPatch274);
            this.gbPatch.Controls.Add(this.btnPatch273);
            this.gbPatch.Controls.Add(this.btnPatch272);
            this.gbPatch.Controls.Add(this.btnPatch271);
            this.gbPatch.Controls.Add(this.btnPatch270);
            this.gbPatch.Controls.Add(this.btnPatch269);
            this.gbPatch.Controls.Add(this.btnPatch268);
            this.gbPatch.Controls.Add(this.btnPatch267);
            this.gbPatch.Controls.Add(this.btnPatch266);
            this.gbPatch.Controls.Add(this.btnPatch265);
            this.gbPatch.Controls.Add(this.btnPatch264);
            this.gbPatch.Controls.Add(this.btnPatch263);
            this.gbPatch.Controls.Add(this.btnPatch262);
            this.gbPatch.Controls.Add(this.btnPatch261);
            this.gbPatch.Controls.Add(this.btnPatch260);
            this.gbPatch.Controls.Add(this.btnPatch259);
            this.gbPatch.Controls.Add(this.btnPatch258);
            this.gbPatch.Controls.Add(this.btnPatch257);
            this.gbPatch.Controls.Add(this.btnPatch256);
            this.gbPatch.Controls.Add(this.btnPatch255);
            this.gbPatch.Controls.Add(this.btnPatch254);
            this.gbPatch.Controls.Add(this.btnPatch253);
            this.gbPatch.Controls.Add(this.btnPatch252);
            this.gbPatch.Controls.Add(this.btnPatch251);
            this.gbPatch.Controls.Add(this.btnPatch250);
            this.gbPatch.Controls.Add(this.btnPatch249);
            this.gbPatch.Controls.Add(this.btnPatch248);
            this.gbPatch.Controls.Add(this.btnPatch247);
            this.gbPatch.Controls.Add(this.btnPatch246);
            this.gbPatch.Controls.Add(this.btnPatch245);
            this.gbPatch.Controls.Add(this.btnPatch244);
            this.gbPatch.Controls.Add(this.btnPatch243);
            this.gbPatch.Controls.Add(this.btnPatch242);
            this.gbPatch.Controls.Add(this.btnPatch241);
            this.gbPatch.Controls.Add(this.btnPatch240);
            this.gbPatch.Controls.Add(this.btnPatch239);
            this.gbPatch.Controls.Add(this.btnPatch238);
            this.gbPatch.Controls.Add(this.btnPatch237);
            this.gbPatch.Controls.Add(this.btnPatch236);
            this.gbPatch.Controls.Add(this.btnPatch235);
            this.gbPatch.Controls.Add(this.btnPatch234);
            this.gbPatch.Controls.Add(this.btnPatch233);
            this.gbPatch.Controls.Add(this.btnPatch232);
            this.gbPatch.Controls.Add(this.btnPatch231);
            this.gbPatch.Controls.Add(this.btnPatch230);
            this.gbPatch.Controls.Add(this.btnPatch229);
            this.gbPatch.Controls.Add(this.btnPatch228);
            this.gbPatch.Controls.Add(this.btnPatch227);
            this.gbPatch.Controls.Add(this.btnPatch226);
            this.gbPatch.Controls.Add(this.btnPatch225);
            this.gbPatch.Controls.Add(this.btnPatch224);
            this.gbPatch.Controls.Add(this.btnPatch223);
            this.gbPatch.Controls.Add(this.btnPatch222);
            this.gbPatch.Controls.Add(this.btnPatch221);
            this.gbPatch.Controls.Add(this.btnPatch220);
            this.gbPatch.Controls.Add(this.btnPatch219);
            this.gbPatch.Controls.Add(this.btnPatch218);
            this.gbPatch.Controls.Add(this.btnPatch217);
            this.gbPatch.Controls.Add(this.btnPatch216);
            this.gbPatch.Controls.Add(this.btnPatch215);
            this.gbPatch.Controls.Add(this.btnPatch214);
            this.gbPatch.Controls.Add(this.btnPatch213);
            this.gbPatch.Controls.Add(this.btnPatch212);
            this.gbPatch.Controls.Add(this.btnPatch211);
            this.gbPatch.Controls.Add(this.btnPatch210);
            this.gbPatch.Controls.Add(this.btnPatch209);
            this.gbPatch.Controls.Add(this.btnPatch208);
            this.gbPatch.Controls.Add(this.btnPatch207);
            this.gbPatch.Controls.Add(this.btnPatch206);
            this.gbPatch.Controls.Add(this.btnPatch205);
            this.gbPatch.Controls.Add(this.btnPatch204);
            this.gbPatch.Controls.Add(this.btnPatch203);
            this.gbPatch.Controls.Add(this.btnPatch202);
            this.gbPatch.Controls.Add(this.btnPatch201);
            this.gbPatch.Controls.Add(this.btnPatch200);
            this.gbPatch.Controls.Add(this.btnPatch199);
            this.gbPatch.Controls.Add(this.btnPatch198);
            this.gbPatch.Controls.Add(this.btnPatch197);
            this.gbPatch.Controls.Add(this.btnPatch196);
            this.gbPatch.Controls.Add(this.btnPatch195);
            this.gbPatch.Controls.Add(this.btnPatch194);
            this.gbPatch.Controls.Add(this.btnPatch193);
            this.gbPatch.Controls.Add(this.btnPatch192);
            this.gbPatch.Controls.Add(this.btnPatch191);
            this.gbPatch.Controls.Add(this.btnPatch190);
            this.gbPatch.Controls.Add(this.btnPatch189);
            this.gbPatch.Controls.Add(this.btnPatch188);
            this.gbPatch.Controls.Add(this.btnPatch187);
            this.gbPatch.Controls.Add(this.btnPatch186);
            this.gbPatch.Controls.Add(this.btnPatch185);
            this.gbPatch.Controls.Add(this.btnPatch184);
            this.gbPatch.Controls.Add(this.btnPatch183);
            this.gbPatch.Controls.Add(this.btnPatch182);
            this.gbPatch.Controls.Add(this.btnPatch181);
            this.gbPatch.Controls.Add(this.btnPatch180);
            this.gbPatch.Controls.Add(this.btnPatch179);
            this.gbPatch.Controls.Add(this.btnPatch178);
            this.gbPatch.Controls.Add(this.btnPatch177);
            this.gbPatch.Controls.Add(this.btnPatch176);
            this.gbPatch.Controls.Add(this.btnPatch175);
            this.gbPatch.Controls.Add(this.btnPatch174);
            this.gbPatch.Controls.Add(this.btnPatch173);
            this.gbPatch.Controls.Add(this.btnPatch172);
            this.gbPatch.Controls.Add(this.btnPatch171);
            this.gbPatch.Controls.Add(this.btnPatch170);
            this.gbPatch.Controls.Add(this.btnPatch169);
            this.gbPatch.Controls.Add(this.btnPatch168);
            this.gbPatch.Controls.Add(this.btnPatch167);
            this.gbPatch.Controls.Add(this.btnPatch166);
            this.gbPatch.Controls.Add(this.btnPatch165);
            this.gbPatch.Controls.Add(this.btnPatch164);
            this.gbPatch.Controls.Add(this.btnPatch163);
            this.gbPatch.Controls.Add(this.btnPatch162);
            this.gbPatch.Controls.Add(this.btnPatch161);
            this.gbPatch.Controls.Add(this.btnPatch160);
            this.gbPatch.Controls.Add(this.btnPatch159);
            this.gbPatch.Controls.Add(this.btnPatch158);
            this.gbPatch.Controls.Add(this.btnPatch157);
            this.gbPatch.Controls.Add(this.btnPatch156);
            this.gbPatch.Controls.Add(this.btnPatch155);
            this.gbPatch.Controls.Add(this.btnPatch154);
            this.gbPatch.Controls.Add(this.btnPatch153);
            this.gbPatch.Controls.Add(this.btnPatch152);
            this.gbPatch.Controls.Add(this.btnPatch151);
            this.gbPatch.Controls.Add(this.btnPatch150);
            this.gbPatch.Controls.Add(this.btnPatch149);
            this.gbPatch.Controls.Add(this.btnPatch148);
            this.gbPatch.Controls.Add(this.btnPatch147);
            this.gbPatch.Controls.Add(this.btnPatch146);
            this.gbPatch.Controls.Add(this.btnPatch145);
            this.gbPatch.Controls.Add(this.btnPatch144);
            this.gbPatch.Controls.Add(this.btnPatch143);
            this.gbPatch.Controls.Add(this.btnPatch142);
            this.gbPatch.Controls.Add(this.btnPatch141);
            this.gbPatch.Controls.Add(this.btnPatch140);
            this.gbPatch.Controls.Add(this.btnPatch139);
            this.gbPatch.Controls.Add(this.btnPatch138);
            this.gbPatch.Controls.Add(this.btnPatch137);
            this.gbPatch.Controls.Add(this.btnPatch136);
            this.gbPatch.Controls.Add(this.btnPatch135);
            this.gbPatch.Controls.Add(this.btnPatch134);
            this.gbPatch.Controls.Add(this.btnPatch133);
            this.gbPatch.Controls.Add(this.btnPatch132);
            this.gbPatch.Controls.Add(this.btnPatch131);
            this.gbPatch.Controls.Add(this.btnPatch130);
            this.gbPatch.Controls.Add(this.btnPatch129);
            this.gbPatch.Controls.Add(this.btnPatch128);
            this.gbPatch.Controls.Add(this.btnPatch127);
            this.gbPatch.Controls.Add(this.btnPatch126);
            this.gbPatch.Controls.Add(this.btnPatch125);
            this.gbPatch.Controls.Add(this.btnPatch124);
            this.gbPatch.Controls.Add(this.btnPatch123);
            this.gbPatch.Controls.Add(this.btnPatch122);
            this.gbPatch.Controls.Add(this.btnPatch121);
            this.gbPatch.Controls.Add(this.btnPatch120);
            this.gbPatch.Controls.Add(this.btnPatch119);
            this.gbPatch.Controls.Add(this.btnPatch118);
            this.gbPatch.Controls.Add(this.btnPatch117);
            this.gbPatch.Controls.Add(this.btnPatch116);
            this.gbPatch.Controls.Add(this.btnPatch115);
            this.gbPatch.Controls.Add(this.btnPatch114);
            this.gbPatch.Controls.Add(this.btnPatch113);
            this.gbPatch.Controls.Add(this.btnPatch112);
            this.gbPatch.Controls.Add(this.btnPatch111);
            this.gbPatch.Controls.Add(this.btnPatch110);
            this.gbPatch.Controls.Add(this.btnPatch109);
            this.gbPatch.Controls.Add(this.btnPatch108);
            this.gbPatch.Controls.Add(this.btnPatch107);
            this.gbPatch.Controls.Add(this.btnPatch106);
            this.gbPatch.Controls.Add(this.btnPatch105);
            this.gbPatch.Controls.Add(this.btnPatch104);
            this.gbPatch.Controls.Add(this.btnPatch103);
            this.gbPatch.Controls.Add(this.btnPatch102);
            this.gbPatch.Controls.Add(this.btnPatch101);
            this.gbPatch.Controls.Add(this.btnPatch100);
            this.gbPatch.Controls.Add(this.btnPatch99);
            this.gbPatch.Controls.Add(this.btnPatch98);
            this.gbPatch.Controls.Add(this.btnPatch97);
            this.gbPatch.Controls.Add(this.btnPatch96);
            this.gbPatch.Controls.Add(this.btnPatch95);
            this.gbPatch.Controls.Add(this.btnPatch94);
            this.gbPatch.Controls.Add(this.btnPatch93);
            this.gbPatch.Controls.Add(this.btnPatch92);
            this.gbPatch.Controls.Add(this.btnPatch91);
            this.gbPatch.Controls.Add(this.btnPatch90);
            this.gbPatch.Controls.Add(this.btnPatch89);
            this.gbPatch.Controls.Add(this.btnPatch88);
            this.gbPatch.Controls.Add(this.btnPatch87);
            this.gbPatch.Controls.Add(this.btnPatch86);
            this.gbPatch.Controls.Add(this.btnPatch85);
            this.gbPatch.Controls.Add(this.btnPatch84);
            this.gbPatch.Controls.Add(this.btnPatch83);
            this.gbPatch.Controls.Add(this.btnPatch82);
            this.gbPatch.Controls.Add(this.btnPatch81);
            this.gbPatch.Controls.Add(this.btnPatch80);
            this.gbPatch.Controls.Add(this.btnPatch79);
            this.gbPatch.Controls.Add(this.btnPatch78);
            this.gbPatch.Controls.Add(this.btnPatch77);
            this.gbPatch.Controls.Add(this.btnPatch76);
            this.gbPatch.Controls.Add(this.btnPatch75);
            this.gbPatch.Controls.Add(this.btnPatch74);
            this.gbPatch.Controls.Add(this.btnPatch73);
            this.gbPatch.Controls.Add(this.btnPatch72);
            this.gbPatch.Controls.Add(this.btnPatch71);
            this.gbPatch.Controls.Add(this.btnPatch70);
            this.gbPatch.Controls.Add(this.btnPatch69);
            this.gbPatch.Controls.Add(this.btnPatch68);
            this.gbPatch.Controls.Add(this.btnPatch67);
            this.gbPatch.Controls.Add(this.btnPatch66);
            this.gbPatch.Controls.Add(this.btnPatch65);
            this.gbPatch.Controls.Add(this.btnPatch64);
            this.gbPatch.Controls.Add(this.btnPatch63);
            this.gbPatch.Controls.Add(this.btnPatch62);
            this.gbPatch.Controls.Add(this.btnPatch61);
            this.gbPatch.Controls.Add(this.btnPatch60);
            this.gbPatch.Controls.Add(this.btnPatch59);
            this.gbPatch.Controls.Add(this.btnPatch58);
            this.gbPatch.Controls.Add(this.btnPatch57);
            this.gbPatch.Controls.Add(this.btnPatch56);
            this.gbPatch.Controls.Add(this.btnPatch55);
            this.gbPatch.Controls.Add(this.btnPatch54);
            this.gbPatch.Controls.Add(this.btnPatch53);
            this.gbPatch.Controls.Add(this.btnPatch52);
            this.gbPatch.Controls.Add(this.btnPatch51);
            this.gbPatch.Controls.Add(this.btnPatch50);
            this.gbPatch.Controls.Add(this.btnPatch49);
            this.gbPatch.Controls.Add(this.btnPatch48);
            this.gbPatch.Controls.Add(this.btnPatch47);
            this.gbPatch.Controls.Add(this.btnPatch46);
            this.gbPatch.Controls.Add(this.btnPatch45);
            this.gbPatch.Controls.Add(this.btnPatch44);
            this.gbPatch.Controls.Add(this.btnPatch43);
            this.gbPatch.Controls.Add(this.btnPatch42);
            this.gbPatch.Controls.Add(this.btnPatch41);
            this.gbPatch.Controls.Add(this.btnPatch40);
            this.gbPatch.Controls.Add(this.btnPatch39);
            this.gbPatch.Controls.Add(this.btnPatch38);
            this.gbPatch.Controls.Add(this.btnPatch37);
            this.gbPatch.Controls.Add(this.btnPatch36);
            this.gbPatch.Controls.Add(this.btnPatch35);
            this.gbPatch.Controls.Add(this.btnPatch34);
            this.gbPatch.Controls.Add(this.btnPatch33);
            this.gbPatch.Controls.Add(this.btnPatch32);
            this.gbPatch.Controls.Add(this.btnPatch31);
            this.gbPatch.Controls.Add(this.btnPatch30);
            this.gbPatch.Controls.Add(this.btnPatch29);
            this.gbPatch.Controls.Add(this.btnPatch28);
            this.gbPatch.Controls.Add(this.btnPatch27);
            this.gbPatch.Controls.Add(this.btnPatch26);
            this.gbPatch.Controls.Add(this.btnPatch25);
            this.gbPatch.Controls.Add(this.btnPatch24);
            this.gbPatch.Controls.Add(this.btnPatch23);
            this.gbPatch.Controls.Add(this.btnPatch22);
            this.gbPatch.Controls.Add(this.btnPatch21);
            this.gbPatch.Controls.Add(this.btnPatch20);
            this.gbPatch.Controls.Add(this.btnPatch19);
            this.gbPatch.Controls.Add(this.btnPatch18);
            this.gbPatch.Controls.Add(this.btnPatch17);
            this.gbPatch.Controls.Add(this.btnPatch16);
            this.gbPatch.Controls.Add(this.btnPatch15);
            this.gbPatch.Controls.Add(this.btnPatch14);
            this.gbPatch.Controls.Add(this.btnPatch13);
            this.gbPatch.Controls.Add(this.btnPatch12);
            this.gbPatch.Controls.Add(this.btnPatch11);
            this.gbPatch.Controls.Add(this.btnPatch10);
            this.gbPatch.Controls.Add(this.btnPatch9);
            this.gbPatch.Controls.Add(this.btnPatch8);
            this.gbPatch.Controls.Add(this.btnPatch7);
            this.gbPatch.Controls.Add(this.btnPatch6);
            this.gbPatch.Controls.Add(this.btnPatch5);
            this.gbPatch.Controls.Add(this.btnPatch4);
            this.gbPatch.Controls.Add(this.btnPatch3);
            this.gbPatch.Controls.Add(this.BtnPatch2);
            this.gbPatch.Controls.Add(this.BtnPatch1);
            this.gbPatch.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbPatch.Location = new System.Drawing.Point(4, 0);
            this.gbPatch.Name = "gbPatch";
            this.gbPatch.Size = new System.Drawing.Size(983, 540);
            this.gbPatch.TabIndex = 0;
            this.gbPatch.TabStop = false;
            this.gbPatch.Enter += new System.EventHandler(this.gbPatch_Enter);
            //
            // btnPatch300
            // 
            this.btnPatch300.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch300.Location = new System.Drawing.Point(832, 508);
            this.btnPatch300.Name = "btnPatch300";
            this.btnPatch300.Size = new System.Drawing.Size(59, 26);
            this.btnPatch300.TabIndex = 301;
            this.btnPatch300.Text = "6.2_300";
            this.btnPatch300.UseVisualStyleBackColor = true;
            this.btnPatch300.Click += new System.EventHandler(this.btnPatch300_Click);
            // 
            // btnPatch299
            // 
            this.btnPatch299.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch299.Location = new System.Drawing.Point(773, 508);
            this.btnPatch299.Name = "btnPatch299";
            this.btnPatch299.Size = new System.Drawing.Size(59, 26);
            this.btnPatch299.TabIndex = 300;
            this.btnPatch299.Text = "6.2_299";
            this.btnPatch299.UseVisualStyleBackColor = true;
            this.btnPatch299.Click += new System.EventHandler(this.btnPatch299_Click);
            // 
            // btnPatch298
            // 
            this.btnPatch298.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch298.Location = new System.Drawing.Point(714, 508);
            this.btnPatch298.Name = "btnPatch298";
            this.btnPatch298.Size = new System.Drawing.Size(59, 26);
            this.btnPatch298.TabIndex = 299;
            this.btnPatch298.Text = "6.2_298";
            this.btnPatch298.UseVisualStyleBackColor = true;
            this.btnPatch298.Click += new System.EventHandler(this.btnPatch298_Click);
            // 
            // btnPatch297
            // 
            this.btnPatch297.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch297.Location = new System.Drawing.Point(655, 508);
            this.btnPatch297.Name = "btnPatch297";
            this.btnPatch297.Size = new System.Drawing.Size(59, 26);
            this.btnPatch297.TabIndex = 298;
            this.btnPatch297.Text = "6.2_297";
            this.btnPatch297.UseVisualStyleBackColor = true;
            this.btnPatch297.Click += new System.EventHandler(this.btnPatch297_Click);
            // 
            // btnPatch296
            // 
            this.btnPatch296.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch296.Location = new System.Drawing.Point(596, 508);
            this.btnPatch296.Name = "btnPatch296";
            this.btnPatch296.Size = new System.Drawing.Size(59, 26);
            this.btnPatch296.TabIndex = 297;
            this.btnPatch296.Text = "6.2_296";
            this.btnPatch296.UseVisualStyleBackColor = true;
            this.btnPatch296.Click += new System.EventHandler(this.btnPatch296_Click);
            // 
            // btnPatch295
            // 
            this.btnPatch295.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch295.Location = new System.Drawing.Point(537, 508);
            this.btnPatch295.Name = "btnPatch295";
            this.btnPatch295.Size = new System.Drawing.Size(59, 26);
            this.btnPatch295.TabIndex = 296;
            this.btnPatch295.Text = "6.2_295";
            this.btnPatch295.UseVisualStyleBackColor = true;
            this.btnPatch295.Click += new System.EventHandler(this.btnPatch295_Click);
            // 
            // btnPatch294
            // 
            this.btnPatch294.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch294.Location = new System.Drawing.Point(478, 508);
            this.btnPatch294.Name = "btnPatch294";
            this.btnPatch294.Size = new System.Drawing.Size(59, 26);
            this.btnPatch294.TabIndex = 295;
            this.btnPatch294.Text = "6.2_294";
            this.btnPatch294.UseVisualStyleBackColor = true;
            this.btnPatch294.Click += new System.EventHandler(this.btnPatch294_Click);
            // 
            // btnPatch293
            // 
            this.btnPatch293.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch293.Location = new System.Drawing.Point(419, 508);
            this.btnPatch293.Name = "btnPatch293";
            this.btnPatch293.Size = new System.Drawing.Size(59, 26);
            this.btnPatch293.TabIndex = 294;
            this.btnPatch293.Text = "6.2_293";
            this.btnPatch293.UseVisualStyleBackColor = true;
            this.btnPatch293.Click += new System.EventHandler(this.btnPatch293_Click);
            // 
            // btnPatch292
            // 
            this.btnPatch292.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch292.Location = new System.Drawing.Point(360, 508);
            this.btnPatch292.Name = "btnPatch292";
            this.btnPatch292.Size = new System.Drawing.Size(59, 26);
            this.btnPatch292.TabIndex = 293;
            this.btnPatch292.Text = "6.2_292";
            this.btnPatch292.UseVisualStyleBackColor = true;
            this.btnPatch292.Click += new System.EventHandler(this.btnPatch292_Click);
            // 
            // btnPatch291
            // 
            this.btnPatch291.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch291.Location = new System.Drawing.Point(301, 508);
            this.btnPatch291.Name = "btnPatch291";
            this.btnPatch291.Size = new System.Drawing.Size(59, 26);
            this.btnPatch291.TabIndex = 292;
            this.btnPatch291.Text = "6.2_291";
            this.btnPatch291.UseVisualStyleBackColor = true;
            this.btnPatch291.Click += new System.EventHandler(this.btnPatch291_Click);
            // 
            // btnPatch290
            // 
            this.btnPatch290.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch290.Location = new System.Drawing.Point(242, 508);
            this.btnPatch290.Name = "btnPatch290";
            this.btnPatch290.Size = new System.Drawing.Size(59, 26);
            this.btnPatch290.TabIndex = 291;
            this.btnPatch290.Text = "6.2_290";
            this.btnPatch290.UseVisualStyleBackColor = true;
            this.btnPatch290.Click += new System.EventHandler(this.btnPatch290_Click);
            // 
            // btnPatch289
            // 
            this.btnPatch289.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch289.Location = new System.Drawing.Point(183, 508);
            this.btnPatch289.Name = "btnPatch289";
            this.btnPatch289.Size = new System.Drawing.Size(59, 26);
            this.btnPatch289.TabIndex = 290;
            this.btnPatch289.Text = "6.2_289";
            this.btnPatch289.UseVisualStyleBackColor = true;
            this.btnPatch289.Click += new System.EventHandler(this.btnPatch289_Click);
            // 
            // btnPatch288
            // 
            this.btnPatch288.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch288.Location = new System.Drawing.Point(124, 508);
            this.btnPatch288.Name = "btnPatch288";
            this.btnPatch288.Size = new System.Drawing.Size(59, 26);
            this.btnPatch288.TabIndex = 289;
            this.btnPatch288.Text = "6.2_288";
            this.btnPatch288.UseVisualStyleBackColor = true;
            this.btnPatch288.Click += new System.EventHandler(this.btnPatch288_Click);
            // 
            // btnPatch287
            // 
            this.btnPatch287.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch287.Location = new System.Drawing.Point(65, 508);
            this.btnPatch287.Name = "btnPatch287";
            this.btnPatch287.Size = new System.Drawing.Size(59, 26);
            this.btnPatch287.TabIndex = 288;
            this.btnPatch287.Text = "6.2_287";
            this.btnPatch287.UseVisualStyleBackColor = true;
            this.btnPatch287.Click += new System.EventHandler(this.btnPatch287_Click);
            // 
            // btnPatch286
            // 
            this.btnPatch286.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch286.Location = new System.Drawing.Point(6, 508);
            this.btnPatch286.Name = "btnPatch286";
            this.btnPatch286.Size = new System.Drawing.Size(59, 26);
            this.btnPatch286.TabIndex = 287;
            this.btnPatch286.Text = "6.2_286";
            this.btnPatch286.UseVisualStyleBackColor = true;
            this.btnPatch286.Click += new System.EventHandler(this.btnPatch286_Click);
            // 
            // btnPatch285
            // 
            this.btnPatch285.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch285.Location = new System.Drawing.Point(832, 482);
            this.btnPatch285.Name = "btnPatch285";
            this.btnPatch285.Size = new System.Drawing.Size(59, 26);
            this.btnPatch285.TabIndex = 286;
            this.btnPatch285.Text = "6.2_285";
            this.btnPatch285.UseVisualStyleBackColor = true;
            this.btnPatch285.Click += new System.EventHandler(this.btnPatch285_Click);
            // 
            // btnPatch284
            // 
            this.btnPatch284.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch284.Location = new System.Drawing.Point(773, 482);
            this.btnPatch284.Name = "btnPatch284";
            this.btnPatch284.Size = new System.Drawing.Size(59, 26);
            this.btnPatch284.TabIndex = 285;
            this.btnPatch284.Text = "6.2_284";
            this.btnPatch284.UseVisualStyleBackColor = true;
            this.btnPatch284.Click += new System.EventHandler(this.btnPatch284_Click);
            // 
            // btnPatch283
            // 
            this.btnPatch283.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch283.Location = new System.Drawing.Point(714, 482);
            this.btnPatch283.Name = "btnPatch283";
            this.btnPatch283.Size = new System.Drawing.Size(59, 26);
            this.btnPatch283.TabIndex = 284;
            this.btnPatch283.Text = "6.2_283";
            this.btnPatch283.UseVisualStyleBackColor = true;
            this.btnPatch283.Click += new System.EventHandler(this.btnPatch283_Click);
            // 
            // btnPatch282
            // 
            this.btnPatch282.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch282.Location = new System.Drawing.Point(655, 482);
            this.btnPatch282.Name = "btnPatch282";
            this.btnPatch282.Size = new System.Drawing.Size(59, 26);
            this.btnPatch282.TabIndex = 283;
            this.btnPatch282.Text = "6.2_282";
            this.btnPatch282.UseVisualStyleBackColor = true;
            this.btnPatch282.Click += new System.EventHandler(this.btnPatch282_Click);
            // 
            // btnPatch281
            // 
            this.btnPatch281.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch281.Location = new System.Drawing.Point(596, 482);
            this.btnPatch281.Name = "btnPatch281";
            this.btnPatch281.Size = new System.Drawing.Size(59, 26);
            this.btnPatch281.TabIndex = 282;
            this.btnPatch281.Text = "6.2_281";
            this.btnPatch281.UseVisualStyleBackColor = true;
            this.btnPatch281.Click += new System.EventHandler(this.btnPatch281_Click);
            // 
            // btnPatch280
            // 
            this.btnPatch280.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch280.Location = new System.Drawing.Point(537, 482);
            this.btnPatch280.Name = "btnPatch280";
            this.btnPatch280.Size = new System.Drawing.Size(59, 26);
            this.btnPatch280.TabIndex = 281;
            this.btnPatch280.Text = "6.2_280";
            this.btnPatch280.UseVisualStyleBackColor = true;
            this.btnPatch280.Click += new System.EventHandler(this.btnPatch280_Click);
            // 
            // btnPatch279
            // 
            this.btnPatch279.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch279.Location = new System.Drawing.Point(478, 482);
            this.btnPatch279.Name = "btnPatch279";
            this.btnPatch279.Size = new System.Drawing.Size(59, 26);
            this.btnPatch279.TabIndex = 280;
            this.btnPatch279.Text = "6.2_279";
            this.btnPatch279.UseVisualStyleBackColor = true;
            this.btnPatch279.Click += new System.EventHandler(this.btnPatch279_Click);
            // 
            // btnPatch278
            // 
            this.btnPatch278.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch278.Location = new System.Drawing.Point(419, 482);
            this.btnPatch278.Name = "btnPatch278";
            this.btnPatch278.Size = new System.Drawing.Size(59, 26);
            this.btnPatch278.TabIndex = 279;
            this.btnPatch278.Text = "6.2_278";
            this.btnPatch278.UseVisualStyleBackColor = true;
            this.btnPatch278.Click += new System.EventHandler(this.btnPatch278_Click);
            // 
            // btnPatch277
            // 
            this.btnPatch277.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch277.Location = new System.Drawing.Point(360, 482);
            this.btnPatch277.Name = "btnPatch277";
            this.btnPatch277.Size = new System.Drawing.Size(59, 26);
            this.btnPatch277.TabIndex = 278;
            this.btnPatch277.Text = "6.2_277";
            this.btnPatch277.UseVisualStyleBackColor = true;
            this.btnPatch277.Click += new System.EventHandler(this.btnPatch277_Click);
            // 
            // btnPatch276
            // 
            this.btnPatch276.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch276.Location = new System.Drawing.Point(301, 482);
            this.btnPatch276.Name = "btnPatch276";
            this.btnPatch276.Size = new System.Drawing.Size(59, 26);
            this.btnPatch276.TabIndex = 277;
            this.btnPatch276.Text = "6.2_276";
            this.btnPatch276.UseVisualStyleBackColor = true;
            this.btnPatch276.Click += new System.EventHandler(this.btnPatch276_Click);
            // 
            // btnPatch275
            // 
            this.btnPatch275.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch275.Location = new System.Drawing.Point(242, 482);
            this.btnPatch275.Name = "btnPatch275";
            this.btnPatch275.Size = new System.Drawing.Size(59, 26);
            this.btnPatch275.TabIndex = 276;
            this.btnPatch275.Text = "6.2_275";
            this.btnPatch275.UseVisualStyleBackColor = true;
            this.btnPatch275.Click += new System.EventHandler(this.btnPatch275_Click);
            // 
            // btnPatch274
            // 
            this.btnPatch274.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch274.Location = new System.Drawing.Point(183, 482);
            this.btnPatch274.Name = "btnPatch274";
            this.btnPatch274.Size = new System.Drawing.Size(59, 26);
            this.btnPatch274.TabIndex = 275;
            this.btnPatch274.Text = "6.2_274";
            this.btnPatch274.UseVisualStyleBackColor = true;
            this.btnPatch274.Click += new System.EventHandler(this.btnPatch274_Click);
            // 
            // btnPatch273
            // 
            this.btnPatch273.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch273.Location = new System.Drawing.Point(124, 482);
            this.btnPatch273.Name = "btnPatch273";
            this.btnPatch273.Size = new System.Drawing.Size(59, 26);
            this.btnPatch273.TabIndex = 274;
            this.btnPatch273.Text = "6.2_273";
            this.btnPatch273.UseVisualStyleBackColor = true;
            this.btnPatch273.Click += new System.EventHandler(this.btnPatch273_Click);
            // 
            // btnPatch272
            // 
            this.btnPatch272.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch272.Location = new System.Drawing.Point(65, 482);
            this.btnPatch272.Name = "btnPatch272";
            this.btnPatch272.Size = new System.Drawing.Size(59, 26);
            this.btnPatch272.TabIndex = 273;
            this.btnPatch272.Text = "6.2_272";
            this.btnPatch272.UseVisualStyleBackColor = true;
            this.btnPatch272.Click += new System.EventHandler(this.btnPatch272_Click);
            // 
            // btnPatch271
            // 
            this.btnPatch271.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch271.Location = new System.Drawing.Point(6, 482);
            this.btnPatch271.Name = "btnPatch271";
            this.btnPatch271.Size = new System.Drawing.Size(59, 26);
            this.btnPatch271.TabIndex = 272;
            this.btnPatch271.Text = "6.2_271";
            this.btnPatch271.UseVisualStyleBackColor = true;
            this.btnPatch271.Click += new System.EventHandler(this.btnPatch271_Click);
            // 
            // btnPatch270
            // 
            this.btnPatch270.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch270.Location = new System.Drawing.Point(832, 456);
            this.btnPatch270.Name = "btnPatch270";
            this.btnPatch270.Size = new System.Drawing.Size(59, 26);
            this.btnPatch270.TabIndex = 271;
            this.btnPatch270.Text = "6.2_270";
            this.btnPatch270.UseVisualStyleBackColor = true;
            this.btnPatch270.Click += new System.EventHandler(this.btnPatch270_Click);
            // 
            // btnPatch269
            // 
            this.btnPatch269.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch269.Location = new System.Drawing.Point(773, 456);
            this.btnPatch269.Name = "btnPatch269";
            this.btnPatch269.Size = new System.Drawing.Size(59, 26);
            this.btnPatch269.TabIndex = 270;
            this.btnPatch269.Text = "6.2_269";
            this.btnPatch269.UseVisualStyleBackColor = true;
            this.btnPatch269.Click += new System.EventHandler(this.btnPatch269_Click);
            // 
            // btnPatch268
            // 
            this.btnPatch268.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch268.Location = new System.Drawing.Point(714, 456);
            this.btnPatch268.Name = "btnPatch268";
            this.btnPatch268.Size = new System.Drawing.Size(59, 26);
            this.btnPatch268.TabIndex = 269;
            this.btnPatch268.Text = "6.2_268";
            this.btnPatch268.UseVisualStyleBackColor = true;
            this.btnPatch268.Click += new System.EventHandler(this.btnPatch268_Click);
            // 
            // btnPatch267
            // 
            this.btnPatch267.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch267.Location = new System.Drawing.Point(655, 456);
            this.btnPatch267.Name = "btnPatch267";
            this.btnPatch267.Size = new System.Drawing.Size(59, 26);
            this.btnPatch267.TabIndex = 268;
            this.btnPatch267.Text = "6.2_267";
            this.btnPatch267.UseVisualStyleBackColor = true;
            this.btnPatch267.Click += new System.EventHandler(this.btnPatch267_Click);
            // 
            // btnPatch266
            // 
            this.btnPatch266.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch266.Location = new System.Drawing.Point(596, 456);
            this.btnPatch266.Name = "btnPatch266";
            this.btnPatch266.Size = new System.Drawing.Size(59, 26);
            this.btnPatch266.TabIndex = 267;
            this.btnPatch266.Text = "6.2_266";
            this.btnPatch266.UseVisualStyleBackColor = true;
            this.btnPatch266.Click += new System.EventHandler(this.btnPatch266_Click);
            // 
            // btnPatch265
            // 
            this.btnPatch265.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch265.Location = new System.Drawing.Point(537, 456);
            this.btnPatch265.Name = "btnPatch265";
            this.btnPatch265.Size = new System.Drawing.Size(59, 26);
            this.btnPatch265.TabIndex = 266;
            this.btnPatch265.Text = "6.2_265";
            this.btnPatch265.UseVisualStyleBackColor = true;
            this.btnPatch265.Click += new System.EventHandler(this.btnPatch265_Click);
            // 
            // btnPatch264
            // 
            this.btnPatch264.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch264.Location = new System.Drawing.Point(478, 456);
            this.btnPatch264.Name = "btnPatch264";
            this.btnPatch264.Size = new System.Drawing.Size(59, 26);
            this.btnPatch264.TabIndex = 265;
            this.btnPatch264.Text = "6.2_264";
            this.btnPatch264.UseVisualStyleBackColor = true;
            this.btnPatch264.Click += new System.EventHandler(this.btnPatch264_Click);
            // 
            // btnPatch263
            // 
            this.btnPatch263.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch263.Location = new System.Drawing.Point(419, 456);
            this.btnPatch263.Name = "btnPatch263";
            this.btnPatch263.Size = new System.Drawing.Size(59, 26);
            this.btnPatch263.TabIndex = 264;
            this.btnPatch263.Text = "6.2_263";
            this.btnPatch263.UseVisualStyleBackColor = true;
            this.btnPatch263.Click += new System.EventHandler(this.btnPatch263_Click);
            // 
            // btnPatch262
            // 
            this.btnPatch262.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch262.Location = new System.Drawing.Point(360, 456);
            this.btnPatch262.Name = "btnPatch262";
            this.btnPatch262.Size = new System.Drawing.Size(59, 26);
            this.btnPatch262.TabIndex = 263;
            this.btnPatch262.Text = "6.2_262";
            this.btnPatch262.UseVisualStyleBackColor = true;
            this.btnPatch262.Click += new System.EventHandler(this.btnPatch262_Click);
            // 
            // btnPatch261
            // 
            this.btnPatch261.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch261.Location = new System.Drawing.Point(301, 456);
            this.btnPatch261.Name = "btnPatch261";
            this.btnPatch261.Size = new System.Drawing.Size(59, 26);
            this.btnPatch261.TabIndex = 262;
            this.btnPatch261.Text = "6.2_261";
            this.btnPatch261.UseVisualStyleBackColor = true;
            this.btnPatch261.Click += new System.EventHandler(this.btnPatch261_Click);
            // 
            // btnPatch260
            // 
            this.btnPatch260.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch260.Location = new System.Drawing.Point(242, 456);
            this.btnPatch260.Name = "btnPatch260";
            this.btnPatch260.Size = new System.Drawing.Size(59, 26);
            this.btnPatch260.TabIndex = 261;
            this.btnPatch260.Text = "6.2_260";
            this.btnPatch260.UseVisualStyleBackColor = true;
            this.btnPatch260.Click += new System.EventHandler(this.btnPatch260_Click);
            // 
            // btnPatch259
            // 
            this.btnPatch259.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch259.Location = new System.Drawing.Point(183, 456);
            this.btnPatch259.Name = "btnPatch259";
            this.btnPatch259.Size = new System.Drawing.Size(59, 26);
            this.btnPatch259.TabIndex = 260;
            this.btnPatch259.Text = "6.2_259";
            this.btnPatch259.UseVisualStyleBackColor = true;
            this.btnPatch259.Click += new System.EventHandler(this.btnPatch259_Click);
            // 
            // btnPatch258
            // 
            this.btnPatch258.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch258.Location = new System.Drawing.Point(124, 456);
            this.btnPatch258.Name = "btnPatch258";
            this.btnPatch258.Size = new System.Drawing.Size(59, 26);
            this.btnPatch258.TabIndex = 259;
            this.btnPatch258.Text = "6.2_258";
            this.btnPatch258.UseVisualStyleBackColor = true;
            this.btnPatch258.Click += new System.EventHandler(this.btnPatch258_Click);
            // 
            // btnPatch257
            // 
            this.btnPatch257.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch257.Location = new System.Drawing.Point(65, 456);
            this.btnPatch257.Name = "btnPatch257";
            this.btnPatch257.Size = new System.Drawing.Size(59, 26);
            this.btnPatch257.TabIndex = 258;
            this.btnPatch257.Text = "6.2_257";
            this.btnPatch257.UseVisualStyleBackColor = true;
            this.btnPatch257.Click += new System.EventHandler(this.btnPatch257_Click);
            // 
            // btnPatch256
            // 
            this.btnPatch256.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch256.Location = new System.Drawing.Point(6, 456);
            this.btnPatch256.Name = "btnPatch256";
            this.btnPatch256.Size = new System.Drawing.Size(59, 26);
            this.btnPatch256.TabIndex = 257;
            this.btnPatch256.Text = "6.2_256";
            this.btnPatch256.UseVisualStyleBackColor = true;
            this.btnPatch256.Click += new System.EventHandler(this.btnPatch256_Click);
            // 
            // btnPatch255
            // 
            this.btnPatch255.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch255.Location = new System.Drawing.Point(832, 430);
            this.btnPatch255.Name = "btnPatch255";
            this.btnPatch255.Size = new System.Drawing.Size(59, 26);
            this.btnPatch255.TabIndex = 256;
            this.btnPatch255.Text = "6.2_255";
            this.btnPatch255.UseVisualStyleBackColor = true;
            this.btnPatch255.Click += new System.EventHandler(this.btnPatch255_Click);
            // 
            // btnPatch254
            // 
            this.btnPatch254.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch254.Location = new System.Drawing.Point(773, 430);
            this.btnPatch254.Name = "btnPatch254";
            this.btnPatch254.Size = new System.Drawing.Size(59, 26);
            this.btnPatch254.TabIndex = 255;
            this.btnPatch254.Text = "6.2_254";
            this.btnPatch254.UseVisualStyleBackColor = true;
            this.btnPatch254.Click += new System.EventHandler(this.btnPatch254_Click);
            // 
            // btnPatch253
            // 
            this.btnPatch253.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch253.Location = new System.Drawing.Point(714, 430);
            this.btnPatch253.Name = "btnPatch253";
            this.btnPatch253.Size = new System.Drawing.Size(59, 26);
            this.btnPatch253.TabIndex = 254;
            this.btnPatch253.Text = "6.2_253";
            this.btnPatch253.UseVisualStyleBackColor = true;
            this.btnPatch253.Click += new System.EventHandler(this.btnPatch253_Click);
            // 
            // btnPatch252
            // 
            this.btnPatch252.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch252.Location = new System.Drawing.Point(655, 430);
            this.btnPatch252.Name = "btnPatch252";
            this.btnPatch252.Size = new System.Drawing.Size(59, 26);
            this.btnPatch252.TabIndex = 253;
            this.btnPatch252.Text = "6.2_252";
            this.btnPatch252.UseVisualStyleBackColor = true;
            this.btnPatch252.Click += new System.EventHandler(this.btnPatch252_Click);
            // 
            // btnPatch251
            // 
            this.btnPatch251.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch251.Location = new System.Drawing.Point(596, 430);
            this.btnPatch251.Name = "btnPatch251";
            this.btnPatch251.Size = new System.Drawing.Size(59, 26);
            this.btnPatch251.TabIndex = 252;
            this.btnPatch251.Text = "6.2_251";
            this.btnPatch251.UseVisualStyleBackColor = true;
            this.btnPatch251.Click += new System.EventHandler(this.btnPatch251_Click);
            // 
            // btnPatch250
            // 
            this.btnPatch250.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch250.Location = new System.Drawing.Point(537, 430);
            this.btnPatch250.Name = "btnPatch250";
            this.btnPatch250.Size = new System.Drawing.Size(59, 26);
            this.btnPatch250.TabIndex = 251;
            this.btnPatch250.Text = "6.2_250";
            this.btnPatch250.UseVisualStyleBackColor = true;
            this.btnPatch250.Click += new System.EventHandler(this.btnPatch250_Click);
            // 
            // btnPatch249
            // 
            this.btnPatch249.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch249.Location = new System.Drawing.Point(478, 430);
            this.btnPatch249.Name = "btnPatch249";
            this.btnPatch249.Size = new System.Drawing.Size(59, 26);
            this.btnPatch249.TabIndex = 250;
            this.btnPatch249.Text = "6.2_249";
            this.btnPatch249.UseVisualStyleBackColor = true;
            this.btnPatch249.Click += new System.EventHandler(this.btnPatch249_Click);
            // 
            // btnPatch248
            // 
            this.btnPatch248.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch248.Location = new System.Drawing.Point(419, 430);
            this.btnPatch248.Name = "btnPatch248";
            this.btnPatch248.Size = new System.Drawing.Size(59, 26);
            this.btnPatch248.TabIndex = 249;
            this.btnPatch248.Text = "6.2_248";
            this.btnPatch248.UseVisualStyleBackColor = true;
            this.btnPatch248.Click += new System.EventHandler(this.btnPatch248_Click);
            // 
            // btnPatch247
            // 
            this.btnPatch247.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch247.Location = new System.Drawing.Point(360, 430);
            this.btnPatch247.Name = "btnPatch247";
            this.btnPatch247.Size = new System.Drawing.Size(59, 26);
            this.btnPatch247.TabIndex = 248;
            this.btnPatch247.Text = "6.2_247";
            this.btnPatch247.UseVisualStyleBackColor = true;
            this.btnPatch247.Click += new System.EventHandler(this.btnPatch247_Click);
            // 
            // btnPatch246
            // 
            this.btnPatch246.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch246.Location = new System.Drawing.Point(301, 430);
            this.btnPatch246.Name = "btnPatch246";
            this.btnPatch246.Size = new System.Drawing.Size(59, 26);
            this.btnPatch246.TabIndex = 247;
            this.btnPatch246.Text = "6.2_246";
            this.btnPatch246.UseVisualStyleBackColor = true;
            this.btnPatch246.Click += new System.EventHandler(this.btnPatch246_Click);
            // 
            // btnPatch245
            // 
            this.btnPatch245.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch245.Location = new System.Drawing.Point(242, 430);
            this.btnPatch245.Name = "btnPatch245";
            this.btnPatch245.Size = new System.Drawing.Size(59, 26);
            this.btnPatch245.TabIndex = 246;
            this.btnPatch245.Text = "6.2_245";
            this.btnPatch245.UseVisualStyleBackColor = true;
            this.btnPatch245.Click += new System.EventHandler(this.btnPatch245_Click);
            // 
            // btnPatch244
            // 
            this.btnPatch244.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch244.Location = new System.Drawing.Point(183, 430);
            this.btnPatch244.Name = "btnPatch244";
            this.btnPatch244.Size = new System.Drawing.Size(59, 26);
            this.btnPatch244.TabIndex = 245;
            this.btnPatch244.Text = "6.2_244";
            this.btnPatch244.UseVisualStyleBackColor = true;
            this.btnPatch244.Click += new System.EventHandler(this.btnPatch244_Click);
            // 
            // btnPatch243
            // 
            this.btnPatch243.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch243.Location = new System.Drawing.Point(124, 430);
            this.btnPatch243.Name = "btnPatch243";
            this.btnPatch243.Size = new System.Drawing.Size(59, 26);
            this.btnPatch243.TabIndex = 244;
            this.btnPatch243.Text = "6.2_243";
            this.btnPatch243.UseVisualStyleBackColor = true;
            this.btnPatch243.Click += new System.EventHandler(this.btnPatch243_Click);
            // 
            // btnPatch242
            // 
            this.btnPatch242.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch242.Location = new System.Drawing.Point(65, 430);
            this.btnPatch242.Name = "btnPatch242";
            this.btnPatch242.Size = new System.Drawing.Size(59, 26);
            this.btnPatch242.TabIndex = 243;
            this.btnPatch242.Text = "6.2_242";
            this.btnPatch242.UseVisualStyleBackColor = true;
            this.btnPatch242.Click += new System.EventHandler(this.btnPatch242_Click);
            // 
            // btnPatch241
            // 
            this.btnPatch241.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch241.Location = new System.Drawing.Point(6, 430);
            this.btnPatch241.Name = "btnPatch241";
            this.btnPatch241.Size = new System.Drawing.Size(59, 26);
            this.btnPatch241.TabIndex = 242;
            this.btnPatch241.Text = "6.2_241";
            this.btnPatch241.UseVisualStyleBackColor = true;
            this.btnPatch241.Click += new System.EventHandler(this.btnPatch241_Click);
            // 
            // btnPatch240
            // 
            this.btnPatch240.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch240.Location = new System.Drawing.Point(832, 404);
            this.btnPatch240.Name = "btnPatch240";
            this.btnPatch240.Size = new System.Drawing.Size(59, 26);
            this.btnPatch240.TabIndex = 241;
            this.btnPatch240.Text = "6.2_240";
            this.btnPatch240.UseVisualStyleBackColor = true;
            this.btnPatch240.Click += new System.EventHandler(this.btnPatch240_Click);
            // 
            // btnPatch239
            // 
            this.btnPatch239.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch239.Location = new System.Drawing.Point(773, 404);
            this.btnPatch239.Name = "btnPatch239";
            this.btnPatch239.Size = new System.Drawing.Size(59, 26);
            this.btnPatch239.TabIndex = 240;
            this.btnPatch239.Text = "6.2_239";
            this.btnPatch239.UseVisualStyleBackColor = true;
            this.btnPatch239.Click += new System.EventHandler(this.btnPatch239_Click);
            // 
            // btnPatch238
            // 
            this.btnPatch238.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch238.Location = new System.Drawing.Point(714, 404);
            this.btnPatch238.Name = "btnPatch238";
            this.btnPatch238.Size = new System.Drawing.Size(59, 26);
            this.btnPatch238.TabIndex = 239;
            this.btnPatch238.Text = "6.2_238";
            this.btnPatch238.UseVisualStyleBackColor = true;
            this.btnPatch238.Click += new System.EventHandler(this.btnPatch238_Click);
            // 
            // btnPatch237
            // 
            this.btnPatch237.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch237.Location = new System.Drawing.Point(655, 404);
            this.btnPatch237.Name = "btnPatch237";
            this.btnPatch237.Size = new System.Drawing.Size(59, 26);
            this.btnPatch237.TabIndex = 238;
            this.btnPatch237.Text = "6.2_237";
            this.btnPatch237.UseVisualStyleBackColor = true;
            this.btnPatch237.Click += new System.EventHandler(this.btnPatch237_Click);
            // 
            // btnPatch236
            // 
            this.btnPatch236.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPatch236.Location = new System.Drawing.Point(596, 404);
            this.btnPatch236.Name = "btnPatch236";
            this.btnPatch236.Size = new System.Drawing.Size(59, 26);
            this.btnPatch236.TabIndex = 237;
        }
        #endregion
    }
}

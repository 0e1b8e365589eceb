/*
 * Shows a message box for each numbered patch button when it is clicked, and gives some of those
 * buttons a "Patch N" label when the mouse rests on them. Every Click handler passes a hard-coded
 * integer to the one helper, Patch_NotInBuild, which builds the text and shows it. None of them
 * reads the sender, the event arguments or any form state, so clicks can come in any order and any
 * number of times with the same effect. The MouseHover handlers cast the sender to Control and
 * pass DescTip a literal label whose number matches the number in the handler's name. No handler
 * here writes to a field.
 */
using System;
using System.Windows.Forms;

namespace ABM_6.MDI
{
    /// <summary>
    /// The handlers that the patch screen's designer wires and no piece holds: the steps of those
    /// patches are not in this program's source, so their buttons say so and run nothing. A
    /// database made from Crete.txt already has the tables and columns of every patch up to
    /// Program.MaxPatchNo.
    /// </summary>
    public partial class frmPatchHistory1617 : Form
    {
        /// <summary>
        /// Every Click handler sends its patch number here, and this is the only place the message
        /// text is built. Changing the wording here changes it for every button at once. No range
        /// check is made, so 0 or a negative number is shown as given: -5 gives text that starts
        /// "Patch -5:". It has no access modifier, so it is private to frmPatchHistory1617, and any
        /// partial declaration of that class can call it.
        /// </summary>
        void Patch_NotInBuild(int PatchNo)
        {
            // The + operator turns the int into decimal text before joining the strings, so 103
            // gives "Patch 103: " followed by the fixed notice. MessageBox.Show is modal, so the
            // calling Click handler does not return until the user closes the box. The
            // DialogResult it returns is dropped, because the box offers no choice.
            MessageBox.Show("Patch " + PatchNo + ": its steps are not in this build.");
        }
        /// <summary>
        /// This name and BtnPatch1_MouseHover start with a capital B, as do the two BtnPatch2
        /// handlers; all the others start with lowercase btn. C# names are case-sensitive, so any
        /// code that subscribes these methods by name depends on this exact casing. Keep it as it
        /// is when renaming.
        /// </summary>
        private void BtnPatch1_Click(object sender, EventArgs e)
        {
            // The literal 1 is the only link between this button and the message text. A click
            // shows "Patch 1: " plus the notice. A second click shows the same box again, because
            // nothing is recorded between clicks.
            Patch_NotInBuild(1);
        }
        /// <summary>
        /// Sets the label "Patch 1" on the control the mouse rests on. The label is its own string
        /// literal and is not built from the number passed to Patch_NotInBuild. If the number in
        /// the Click handler above is ever changed, this text has to be changed by hand to match.
        /// </summary>
        private void BtnPatch1_MouseHover(object sender, EventArgs e)
        {
            // The handler casts the sender rather than naming a button field, so it labels
            // whichever control raised the event. If it were attached to several controls, each
            // would get "Patch 1". A sender that is not a Control makes the cast throw
            // InvalidCastException. Each later hover passes the same text to DescTip again.
            DescTip.SetToolTip((Control)sender, "Patch 1");
        }
        /// <summary>
        /// Works the same way as patch 1: a click shows "Patch 2: " plus the notice, and the
        /// matching handler below labels the button "Patch 2".
        /// </summary>
        private void BtnPatch2_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(2);
        }
        /// <summary>
        /// The label "Patch 2" matches the 2 passed by BtnPatch2_Click. This name keeps the capital
        /// B, like the click handler.
        /// </summary>
        private void BtnPatch2_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 2");
        }
        /// <summary>
        /// From here on the names start with lowercase btn. The handlers are arranged in the order
        /// their names sort character by character. That is why btnPatch103 comes before
        /// btnPatch10, and btnPatch22 sits after btnPatch229. The order has no effect at run time,
        /// because each handler runs only when its own event fires.
        /// </summary>
        private void btnPatch103_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(103);
        }
        /// <summary>
        /// Passes 104, so the box reads "Patch 104: " plus the notice. Each handler in the 100s
        /// follows this pattern with its own literal.
        /// </summary>
        private void btnPatch104_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(104);
        }
        private void btnPatch105_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(105);
        }
        private void btnPatch106_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(106);
        }
        private void btnPatch107_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(107);
        }
        private void btnPatch108_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(108);
        }
        private void btnPatch109_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(109);
        }
        /// <summary>
        /// A click shows "Patch 10: " plus the notice. The name sorts among the 100s, but the value
        /// passed is 10, not 100 or 110.
        /// </summary>
        private void btnPatch10_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(10);
        }
        /// <summary>
        /// Labels the button "Patch 10", the same number the Click handler above passes, so the
        /// label and the message agree.
        /// </summary>
        private void btnPatch10_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 10");
        }
        /// <summary>
        /// Passes 110. There is no btnPatch110_MouseHover method beside it, so hovering over this
        /// button sets no label through DescTip.
        /// </summary>
        private void btnPatch110_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(110);
        }
        private void btnPatch115_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(115);
        }
        private void btnPatch116_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(116);
        }
        private void btnPatch117_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(117);
        }
        private void btnPatch118_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(118);
        }
        private void btnPatch119_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(119);
        }
        private void btnPatch120_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(120);
        }
        private void btnPatch121_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(121);
        }
        /// <summary>
        /// Passes 122, giving "Patch 122: " plus the notice. The number comes from this literal,
        /// not from parsing the method name, so renaming the method would not change what the box
        /// shows.
        /// </summary>
        private void btnPatch122_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(122);
        }
        /// <summary>
        /// Passes 132. Like every Click handler here, it ignores e, so no mouse position or button
        /// state affects the message.
        /// </summary>
        private void btnPatch132_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(132);
        }
        private void btnPatch133_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(133);
        }
        private void btnPatch134_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(134);
        }
        private void btnPatch135_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(135);
        }
        private void btnPatch136_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(136);
        }
        private void btnPatch137_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(137);
        }
        private void btnPatch138_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(138);
        }
        private void btnPatch139_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(139);
        }
        private void btnPatch140_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(140);
        }
        private void btnPatch141_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(141);
        }
        /// <summary>
        /// Passes 146, giving "Patch 146: " plus the notice. The box blocks the form until it is
        /// closed, so a second click cannot arrive while it is open.
        /// </summary>
        private void btnPatch146_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(146);
        }
        private void btnPatch147_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(147);
        }
        private void btnPatch148_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(148);
        }
        private void btnPatch149_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(149);
        }
        private void btnPatch150_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(150);
        }
        private void btnPatch151_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(151);
        }
        private void btnPatch152_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(152);
        }
        private void btnPatch153_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(153);
        }
        private void btnPatch154_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(154);
        }
        private void btnPatch155_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(155);
        }
        private void btnPatch156_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(156);
        }
        private void btnPatch157_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(157);
        }
        private void btnPatch158_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(158);
        }
        /// <summary>
        /// Passes 166, giving "Patch 166: " plus the notice. Numbers in the 160s and 170s have only
        /// Click handlers, up to 178.
        /// </summary>
        private void btnPatch166_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(166);
        }
        private void btnPatch167_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(167);
        }
        private void btnPatch168_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(168);
        }
        private void btnPatch169_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(169);
        }
        private void btnPatch170_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(170);
        }
        private void btnPatch171_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(171);
        }
        private void btnPatch172_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(172);
        }
        private void btnPatch173_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(173);
        }
        private void btnPatch174_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(174);
        }
        private void btnPatch175_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(175);
        }
        private void btnPatch176_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(176);
        }
        private void btnPatch177_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(177);
        }
        private void btnPatch178_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(178);
        }
        /// <summary>
        /// Passes 179. This is the first number in the 100s here that also has a MouseHover
        /// handler, which follows directly below.
        /// </summary>
        private void btnPatch179_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(179);
        }
        /// <summary>
        /// Labels the button "Patch 179", matching the 179 its Click handler passes.
        /// </summary>
        private void btnPatch179_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 179");
        }
        /// <summary>
        /// Passes 180. No hover handler follows this one, unlike its neighbours 179 and 181.
        /// </summary>
        private void btnPatch180_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(180);
        }
        private void btnPatch181_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(181);
        }
        /// <summary>
        /// Labels the button "Patch 181". In the 100s, only 179, 181, 182 and 183 have MouseHover
        /// handlers, so only those buttons get a label from DescTip.
        /// </summary>
        private void btnPatch181_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 181");
        }
        private void btnPatch182_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(182);
        }
        /// <summary>
        /// Labels the button "Patch 182". Like the other hover handlers, it builds no string at run
        /// time; the text is fixed.
        /// </summary>
        private void btnPatch182_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 182");
        }
        private void btnPatch183_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(183);
        }
        /// <summary>
        /// Labels the button "Patch 183". This is the last hover handler for a number in the 100s.
        /// </summary>
        private void btnPatch183_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 183");
        }
        /// <summary>
        /// Passes 184. Every handler for numbers 184 through 363 is a Click handler only, so none
        /// of those buttons gets a hover label here.
        /// </summary>
        private void btnPatch184_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(184);
        }
        private void btnPatch185_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(185);
        }
        private void btnPatch186_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(186);
        }
        private void btnPatch187_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(187);
        }
        private void btnPatch188_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(188);
        }
        private void btnPatch189_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(189);
        }
        private void btnPatch190_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(190);
        }
        private void btnPatch191_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(191);
        }
        private void btnPatch192_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(192);
        }
        private void btnPatch193_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(193);
        }
        private void btnPatch194_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(194);
        }
        private void btnPatch195_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(195);
        }
        private void btnPatch196_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(196);
        }
        private void btnPatch197_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(197);
        }
        private void btnPatch198_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(198);
        }
        private void btnPatch199_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(199);
        }
        /// <summary>
        /// Passes 200, giving "Patch 200: " plus the notice. The int-to-text step uses no padding
        /// or separators, so 200 prints as "200".
        /// </summary>
        private void btnPatch200_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(200);
        }
        private void btnPatch201_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(201);
        }
        private void btnPatch202_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(202);
        }
        private void btnPatch203_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(203);
        }
        private void btnPatch204_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(204);
        }
        private void btnPatch205_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(205);
        }
        private void btnPatch206_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(206);
        }
        private void btnPatch207_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(207);
        }
        private void btnPatch208_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(208);
        }
        private void btnPatch209_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(209);
        }
        private void btnPatch210_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(210);
        }
        private void btnPatch211_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(211);
        }
        private void btnPatch212_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(212);
        }
        private void btnPatch213_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(213);
        }
        private void btnPatch214_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(214);
        }
        private void btnPatch215_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(215);
        }
        private void btnPatch216_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(216);
        }
        private void btnPatch217_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(217);
        }
        private void btnPatch218_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(218);
        }
        private void btnPatch219_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(219);
        }
        private void btnPatch220_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(220);
        }
        private void btnPatch221_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(221);
        }
        private void btnPatch222_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(222);
        }
        private void btnPatch223_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(223);
        }
        private void btnPatch224_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(224);
        }
        private void btnPatch225_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(225);
        }
        private void btnPatch226_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(226);
        }
        private void btnPatch227_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(227);
        }
        private void btnPatch228_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(228);
        }
        private void btnPatch229_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(229);
        }
        /// <summary>
        /// Passes 22. Its name sorts between btnPatch229 and btnPatch230 because names are compared
        /// character by character, but the value shown is 22.
        /// </summary>
        private void btnPatch22_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(22);
        }
        /// <summary>
        /// Labels the button "Patch 22". 22 to 25 and 27 each have a hover handler placed after
        /// their Click handler.
        /// </summary>
        private void btnPatch22_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 22");
        }
        private void btnPatch230_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(230);
        }
        private void btnPatch231_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(231);
        }
        private void btnPatch232_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(232);
        }
        private void btnPatch233_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(233);
        }
        private void btnPatch234_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(234);
        }
        private void btnPatch235_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(235);
        }
        private void btnPatch236_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(236);
        }
        private void btnPatch237_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(237);
        }
        private void btnPatch238_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(238);
        }
        private void btnPatch239_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(239);
        }
        /// <summary>
        /// Passes 23, giving "Patch 23: " plus the notice.
        /// </summary>
        private void btnPatch23_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(23);
        }
        /// <summary>
        /// Labels the button "Patch 23", matching the literal 23 in the Click handler above.
        /// </summary>
        private void btnPatch23_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 23");
        }
        private void btnPatch240_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(240);
        }
        private void btnPatch241_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(241);
        }
        private void btnPatch242_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(242);
        }
        private void btnPatch243_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(243);
        }
        private void btnPatch244_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(244);
        }
        private void btnPatch245_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(245);
        }
        private void btnPatch246_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(246);
        }
        private void btnPatch247_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(247);
        }
        private void btnPatch248_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(248);
        }
        private void btnPatch249_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(249);
        }
        /// <summary>
        /// Passes 24. Its hover handler follows, as for 22, 23, 25 and 27.
        /// </summary>
        private void btnPatch24_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(24);
        }
        private void btnPatch24_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 24");
        }
        private void btnPatch250_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(250);
        }
        private void btnPatch251_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(251);
        }
        private void btnPatch252_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(252);
        }
        private void btnPatch253_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(253);
        }
        private void btnPatch254_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(254);
        }
        private void btnPatch255_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(255);
        }
        private void btnPatch256_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(256);
        }
        private void btnPatch257_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(257);
        }
        private void btnPatch258_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(258);
        }
        private void btnPatch259_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(259);
        }
        /// <summary>
        /// Passes 25, giving "Patch 25: " plus the notice.
        /// </summary>
        private void btnPatch25_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(25);
        }
        /// <summary>
        /// Labels the button "Patch 25". Both this literal and the click literal must change
        /// together if the number ever changes.
        /// </summary>
        private void btnPatch25_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 25");
        }
        private void btnPatch260_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(260);
        }
        private void btnPatch261_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(261);
        }
        private void btnPatch262_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(262);
        }
        private void btnPatch263_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(263);
        }
        private void btnPatch264_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(264);
        }
        private void btnPatch265_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(265);
        }
        private void btnPatch266_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(266);
        }
        private void btnPatch267_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(267);
        }
        private void btnPatch268_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(268);
        }
        private void btnPatch269_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(269);
        }
        /// <summary>
        /// Passes 26. Unlike 22 to 25 and 27, 26 has no MouseHover handler, so its button gets no
        /// label from DescTip.
        /// </summary>
        private void btnPatch26_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(26);
        }
        private void btnPatch270_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(270);
        }
        private void btnPatch271_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(271);
        }
        private void btnPatch272_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(272);
        }
        private void btnPatch273_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(273);
        }
        private void btnPatch274_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(274);
        }
        private void btnPatch275_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(275);
        }
        private void btnPatch276_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(276);
        }
        private void btnPatch277_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(277);
        }
        private void btnPatch278_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(278);
        }
        private void btnPatch279_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(279);
        }
        /// <summary>
        /// Passes 27, giving "Patch 27: " plus the notice. Its hover handler follows directly
        /// below.
        /// </summary>
        private void btnPatch27_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(27);
        }
        /// <summary>
        /// Labels the button "Patch 27". This is the last hover handler among the twenties.
        /// </summary>
        private void btnPatch27_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 27");
        }
        private void btnPatch280_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(280);
        }
        private void btnPatch281_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(281);
        }
        private void btnPatch282_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(282);
        }
        private void btnPatch283_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(283);
        }
        private void btnPatch284_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(284);
        }
        private void btnPatch285_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(285);
        }
        private void btnPatch286_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(286);
        }
        private void btnPatch287_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(287);
        }
        private void btnPatch288_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(288);
        }
        private void btnPatch289_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(289);
        }
        private void btnPatch290_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(290);
        }
        private void btnPatch291_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(291);
        }
        private void btnPatch292_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(292);
        }
        private void btnPatch293_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(293);
        }
        private void btnPatch294_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(294);
        }
        private void btnPatch295_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(295);
        }
        private void btnPatch296_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(296);
        }
        private void btnPatch297_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(297);
        }
        private void btnPatch298_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(298);
        }
        private void btnPatch299_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(299);
        }
        /// <summary>
        /// Passes 300, giving "Patch 300: " plus the notice. The handlers for 300 to 363 run in one
        /// unbroken block.
        /// </summary>
        private void btnPatch300_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(300);
        }
        private void btnPatch301_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(301);
        }
        private void btnPatch302_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(302);
        }
        private void btnPatch303_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(303);
        }
        private void btnPatch304_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(304);
        }
        private void btnPatch305_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(305);
        }
        private void btnPatch306_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(306);
        }
        private void btnPatch307_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(307);
        }
        private void btnPatch308_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(308);
        }
        private void btnPatch309_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(309);
        }
        private void btnPatch310_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(310);
        }
        private void btnPatch311_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(311);
        }
        private void btnPatch312_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(312);
        }
        private void btnPatch313_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(313);
        }
        private void btnPatch314_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(314);
        }
        private void btnPatch315_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(315);
        }
        private void btnPatch316_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(316);
        }
        private void btnPatch317_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(317);
        }
        private void btnPatch318_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(318);
        }
        private void btnPatch319_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(319);
        }
        private void btnPatch320_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(320);
        }
        private void btnPatch321_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(321);
        }
        private void btnPatch322_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(322);
        }
        private void btnPatch323_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(323);
        }
        private void btnPatch324_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(324);
        }
        private void btnPatch325_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(325);
        }
        private void btnPatch326_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(326);
        }
        private void btnPatch327_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(327);
        }
        private void btnPatch328_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(328);
        }
        private void btnPatch329_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(329);
        }
        private void btnPatch330_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(330);
        }
        private void btnPatch331_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(331);
        }
        private void btnPatch332_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(332);
        }
        private void btnPatch333_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(333);
        }
        private void btnPatch334_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(334);
        }
        private void btnPatch335_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(335);
        }
        private void btnPatch336_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(336);
        }
        private void btnPatch337_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(337);
        }
        private void btnPatch338_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(338);
        }
        private void btnPatch339_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(339);
        }
        private void btnPatch340_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(340);
        }
        private void btnPatch341_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(341);
        }
        private void btnPatch342_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(342);
        }
        private void btnPatch343_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(343);
        }
        private void btnPatch344_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(344);
        }
        private void btnPatch345_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(345);
        }
        private void btnPatch346_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(346);
        }
        private void btnPatch347_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(347);
        }
        private void btnPatch348_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(348);
        }
        private void btnPatch349_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(349);
        }
        private void btnPatch350_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(350);
        }
        private void btnPatch351_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(351);
        }
        private void btnPatch352_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(352);
        }
        private void btnPatch353_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(353);
        }
        private void btnPatch354_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(354);
        }
        private void btnPatch355_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(355);
        }
        private void btnPatch356_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(356);
        }
        private void btnPatch357_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(357);
        }
        private void btnPatch358_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(358);
        }
        private void btnPatch359_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(359);
        }
        private void btnPatch360_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(360);
        }
        private void btnPatch361_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(361);
        }
        private void btnPatch362_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(362);
        }
        /// <summary>
        /// Passes 363, the highest number any handler here passes. Patch_NotInBuild accepts any
        /// int, so a higher number would be shown only if another handler passed it.
        /// </summary>
        private void btnPatch363_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(363);
        }
        /// <summary>
        /// Passes 37. Each number from 37 through 55 has a Click handler followed by a MouseHover
        /// handler with the same number.
        /// </summary>
        private void btnPatch37_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(37);
        }
        /// <summary>
        /// Labels the button "Patch 37", matching the 37 passed above.
        /// </summary>
        private void btnPatch37_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 37");
        }
        private void btnPatch38_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(38);
        }
        private void btnPatch38_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 38");
        }
        private void btnPatch39_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(39);
        }
        private void btnPatch39_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 39");
        }
        /// <summary>
        /// Passes 3. Its name sorts after btnPatch39 and before btnPatch40, but the value shown is
        /// 3.
        /// </summary>
        private void btnPatch3_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(3);
        }
        /// <summary>
        /// Labels the button "Patch 3". If the sender is null, the cast gives null instead of
        /// throwing, and DescTip receives that null.
        /// </summary>
        private void btnPatch3_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 3");
        }
        private void btnPatch40_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(40);
        }
        private void btnPatch40_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 40");
        }
        private void btnPatch41_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(41);
        }
        private void btnPatch41_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 41");
        }
        private void btnPatch42_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(42);
        }
        private void btnPatch42_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 42");
        }
        private void btnPatch43_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(43);
        }
        private void btnPatch43_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 43");
        }
        private void btnPatch44_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(44);
        }
        private void btnPatch44_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 44");
        }
        private void btnPatch45_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(45);
        }
        private void btnPatch45_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 45");
        }
        private void btnPatch46_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(46);
        }
        private void btnPatch46_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 46");
        }
        private void btnPatch47_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(47);
        }
        private void btnPatch47_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 47");
        }
        private void btnPatch48_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(48);
        }
        private void btnPatch48_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 48");
        }
        private void btnPatch49_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(49);
        }
        private void btnPatch49_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 49");
        }
        /// <summary>
        /// Passes 4, giving "Patch 4: " plus the notice.
        /// </summary>
        private void btnPatch4_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(4);
        }
        /// <summary>
        /// Labels the button "Patch 4", matching the literal 4 in the Click handler above.
        /// </summary>
        private void btnPatch4_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 4");
        }
        private void btnPatch50_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(50);
        }
        private void btnPatch50_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 50");
        }
        private void btnPatch51_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(51);
        }
        private void btnPatch51_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 51");
        }
        private void btnPatch52_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(52);
        }
        private void btnPatch52_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 52");
        }
        private void btnPatch53_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(53);
        }
        private void btnPatch53_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 53");
        }
        private void btnPatch54_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(54);
        }
        private void btnPatch54_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 54");
        }
        /// <summary>
        /// Passes 55, the last number of the 37-to-55 run where every button has a hover label.
        /// </summary>
        private void btnPatch55_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(55);
        }
        private void btnPatch55_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 55");
        }
        /// <summary>
        /// Passes 56. Numbers 56 to 58 have Click handlers only, and hover labels start again at
        /// 59.
        /// </summary>
        private void btnPatch56_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(56);
        }
        private void btnPatch57_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(57);
        }
        private void btnPatch58_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(58);
        }
        /// <summary>
        /// Passes 59. From 59 to 65, each number has a hover handler as well.
        /// </summary>
        private void btnPatch59_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(59);
        }
        private void btnPatch59_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 59");
        }
        /// <summary>
        /// Passes 5. Its name sorts after btnPatch59, but the value is 5.
        /// </summary>
        private void btnPatch5_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(5);
        }
        /// <summary>
        /// Labels the button "Patch 5", matching the 5 passed above.
        /// </summary>
        private void btnPatch5_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 5");
        }
        private void btnPatch60_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(60);
        }
        private void btnPatch60_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 60");
        }
        private void btnPatch61_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(61);
        }
        private void btnPatch61_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 61");
        }
        private void btnPatch62_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(62);
        }
        private void btnPatch62_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 62");
        }
        private void btnPatch63_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(63);
        }
        private void btnPatch63_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 63");
        }
        private void btnPatch64_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(64);
        }
        private void btnPatch64_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 64");
        }
        /// <summary>
        /// Passes 65. Its hover handler below is the last one for a two-digit number.
        /// </summary>
        private void btnPatch65_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(65);
        }
        private void btnPatch65_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 65");
        }
        /// <summary>
        /// Passes 66. Numbers 66 to 69 have no hover handler. After 65, the only hover handlers
        /// left are for 6, 7, 8 and 9.
        /// </summary>
        private void btnPatch66_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(66);
        }
        private void btnPatch67_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(67);
        }
        private void btnPatch68_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(68);
        }
        private void btnPatch69_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(69);
        }
        /// <summary>
        /// Passes 6, giving "Patch 6: " plus the notice.
        /// </summary>
        private void btnPatch6_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(6);
        }
        /// <summary>
        /// Labels the button "Patch 6", matching the literal 6 in the Click handler above.
        /// </summary>
        private void btnPatch6_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 6");
        }
        /// <summary>
        /// Passes 70. Numbers 70 to 75 have Click handlers only.
        /// </summary>
        private void btnPatch70_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(70);
        }
        private void btnPatch71_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(71);
        }
        private void btnPatch72_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(72);
        }
        private void btnPatch73_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(73);
        }
        private void btnPatch74_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(74);
        }
        private void btnPatch75_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(75);
        }
        /// <summary>
        /// Passes 7. Its name sorts after btnPatch75, but the value shown is 7.
        /// </summary>
        private void btnPatch7_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(7);
        }
        /// <summary>
        /// Labels the button "Patch 7", matching the literal 7 in the Click handler above.
        /// </summary>
        private void btnPatch7_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 7");
        }
        /// <summary>
        /// Passes 81, giving "Patch 81: " plus the notice. The eighties here run from 81 to 89,
        /// with Click handlers only.
        /// </summary>
        private void btnPatch81_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(81);
        }
        private void btnPatch82_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(82);
        }
        private void btnPatch83_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(83);
        }
        private void btnPatch84_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(84);
        }
        private void btnPatch85_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(85);
        }
        private void btnPatch86_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(86);
        }
        private void btnPatch87_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(87);
        }
        private void btnPatch88_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(88);
        }
        private void btnPatch89_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(89);
        }
        /// <summary>
        /// Passes 8, giving "Patch 8: " plus the notice.
        /// </summary>
        private void btnPatch8_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(8);
        }
        /// <summary>
        /// Labels the button "Patch 8", the same number the Click handler above passes.
        /// </summary>
        private void btnPatch8_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 8");
        }
        /// <summary>
        /// Passes 90. Numbers 90 to 95 have Click handlers only.
        /// </summary>
        private void btnPatch90_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(90);
        }
        private void btnPatch91_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(91);
        }
        private void btnPatch92_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(92);
        }
        private void btnPatch93_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(93);
        }
        private void btnPatch94_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(94);
        }
        private void btnPatch95_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(95);
        }
        /// <summary>
        /// Passes 9. This is the last Click handler by name order, and it works like the others,
        /// with a fixed literal and no state.
        /// </summary>
        private void btnPatch9_Click(object sender, EventArgs e)
        {
            Patch_NotInBuild(9);
        }
        /// <summary>
        /// Labels the button "Patch 9". This is the last hover handler, and like the rest it uses
        /// the sender, so it labels whichever control raised the event.
        /// </summary>
        private void btnPatch9_MouseHover(object sender, EventArgs e)
        {
            DescTip.SetToolTip((Control)sender, "Patch 9");
        }
        private void gbPatch_Enter(object sender, EventArgs e)
        {
        }
    }
}

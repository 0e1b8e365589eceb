/*
 * Splits the invoice's charge, tax and round-off amounts between two totals on the form's
 * ObjInvoice object, AddAmt and LessAmt, in a single pass. Each nonzero charge or tax slot is
 * routed by the first character of its matching Perc text. The round-off is routed by its sign
 * alone. Both the amounts and the Perc texts must therefore be set on ObjInvoice before the call.
 * The last step rounds both totals to two places, so anything that reads them afterwards sees
 * rounded values.
 */
using System;
using System.Windows.Forms;
namespace ABM_6.Forms.Challan
{
    public partial class frmSalesChallanGSTNew:System.Windows.Forms.Form
    {
/// <summary>
/// Folds the fifteen charges, ten taxes and the round-off into ObjInvoice.AddAmt__IM_AddAmt and
/// ObjInvoice.LessAmt__IM_LessAmt. Neither total is reset here, so the caller must clear both first, or a
/// second call adds every amount again.
/// </summary>
private void SetAddLess()
      {

          // Holds the first character of each Perc string and is overwritten before each use. The
          // "+" starting value is never read, because every read follows an assignment.
          string Type = "+";         
          // A zero amount is skipped, so its Perc text is never read. A nonzero amount needs a
          // Perc string of at least one character, or Substring(0, 1) throws.
          if (ObjInvoice.Charges01Amt__IM_Charges01Amt != 0) {                  
              // Only a leading "+" counts as an addition. Any other first character, such as "-",
              // a digit or a space, sends the amount to LessAmt.
              Type = ObjInvoice.Charges01Perc__IM_Charges01Perc.Substring(0, 1); 
              // The second test repeats the outer one and is always true here, so only Type picks
              // the branch. A Perc text beginning with "+" and an amount of 12.50 raise AddAmt by
              // 12.50.
              if (Type == "+" && ObjInvoice.Charges01Amt__IM_Charges01Amt != 0) {
                  // The amount is added as stored, so a "+" slot holding -20 lowers AddAmt by 20
                  // instead of moving anything to LessAmt.
                  ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges01Amt__IM_Charges01Amt;
              }
              else {
                  // The amount is added to LessAmt with its sign as stored. A "-" charge held as
                  // 50 raises LessAmt by 50, and one held as -50 lowers it by 50.
                  ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges01Amt__IM_Charges01Amt;
              }
          }
                      
          if (ObjInvoice.Charges02Amt__IM_Charges02Amt != 0) {                  
              // A null Perc text for a nonzero amount throws NullReferenceException here, and an
              // empty one throws ArgumentOutOfRangeException. Either way the method stops before
              // the rounding step, and the sums reached so far stay on ObjInvoice.
              Type = ObjInvoice.Charges02Perc__IM_Charges02Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Charges02Amt__IM_Charges02Amt != 0) {
                  ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges02Amt__IM_Charges02Amt;
              }
              else {
                  // Every slot except slot 11 follows the same less rule as slot 1, so LessAmt
                  // carries whatever sign the caller stores for deductions.
                  ObjInvoice.LessAmt__IM_LessAmt +=ObjInvoice.Charges02Amt__IM_Charges02Amt;
              }
          }
                      
          if (ObjInvoice.Charges03Amt__IM_Charges03Amt != 0) {                  
              // Type is assigned afresh for each nonzero slot, so no slot's routing depends on an
              // earlier slot's Perc text.
              Type = ObjInvoice.Charges03Perc__IM_Charges03Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Charges03Amt__IM_Charges03Amt != 0) {
                  ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges03Amt__IM_Charges03Amt;
              }
              else {
                  ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges03Amt__IM_Charges03Amt;
              }
          }
                      
          if (ObjInvoice.Charges04Amt__IM_Charges04Amt != 0) {                  
              // The == test on strings is ordinal, so only the plain "+" character counts. A
              // look-alike plus sign from another character set goes to LessAmt.
              Type = ObjInvoice.Charges04Perc__IM_Charges04Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Charges04Amt__IM_Charges04Amt != 0) {
                  ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges04Amt__IM_Charges04Amt;
              }
              else {
                  ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges04Amt__IM_Charges04Amt;
              }
          }
                      
          if (ObjInvoice.Charges05Amt__IM_Charges05Amt != 0) {                  
              Type = ObjInvoice.Charges05Perc__IM_Charges05Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Charges05Amt__IM_Charges05Amt != 0) {
                  ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges05Amt__IM_Charges05Amt;
              }
              else {
                  ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges05Amt__IM_Charges05Amt;
              }
          }

          // The order is charges 1 to 5, taxes 1 to 5, charges 6 to 10, taxes 6 to 10, then
          // charges 11 to 15. Both totals are plain sums, so the order only changes the result at
          // the last digit of double rounding, if these are doubles.
          if (ObjInvoice.Tax01Amt__IM_Tax01Amt != 0) {                  
              // Tax slots follow the same first-character rule as the charges, reading the Perc
              // text whose number matches the amount's.
              Type = ObjInvoice.Tax01Perc__IM_Tax01Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Tax01Amt__IM_Tax01Amt != 0) {
                  ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax01Amt__IM_Tax01Amt;
              }
              else {
                  ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax01Amt__IM_Tax01Amt;
              }
          }
                      
          if (ObjInvoice.Tax02Amt__IM_Tax02Amt != 0) {                  
              Type = ObjInvoice.Tax02Perc__IM_Tax02Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Tax02Amt__IM_Tax02Amt != 0) {
                  ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax02Amt__IM_Tax02Amt;
              }
              else {
                  ObjInvoice.LessAmt__IM_LessAmt +=ObjInvoice.Tax02Amt__IM_Tax02Amt;
              }
          }
                      
          if (ObjInvoice.Tax03Amt__IM_Tax03Amt != 0) {                  
              Type = ObjInvoice.Tax03Perc__IM_Tax03Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Tax03Amt__IM_Tax03Amt != 0) {
                  ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax03Amt__IM_Tax03Amt;
              }
              else {
                  ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax03Amt__IM_Tax03Amt;
              }
          }
                      
          if (ObjInvoice.Tax04Amt__IM_Tax04Amt != 0) {                  
              Type = ObjInvoice.Tax04Perc__IM_Tax04Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Tax04Amt__IM_Tax04Amt != 0) {
                  ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax04Amt__IM_Tax04Amt;
              }
              else {
                  ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax04Amt__IM_Tax04Amt;
              }
          }
                      
          // With a Perc of "+" and an amount of 18.00, this slot raises AddAmt by 18.00. With a
          // Perc of "-" and the same amount, it raises LessAmt by 18.00.
          if (ObjInvoice.Tax05Amt__IM_Tax05Amt != 0) {                  
              Type = ObjInvoice.Tax05Perc__IM_Tax05Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Tax05Amt__IM_Tax05Amt != 0) {
                  ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax05Amt__IM_Tax05Amt;
              }
              else {
                  ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax05Amt__IM_Tax05Amt;
              }
          }

          // Charges 6 to 10 come after the first five taxes. Each slot adds to only one total, so
          // moving a block changes which line runs first but not which total an amount lands in.
          if (ObjInvoice.Charges06Amt__IM_Charges06Amt != 0) {                  
              Type = ObjInvoice.Charges06Perc__IM_Charges06Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Charges06Amt__IM_Charges06Amt != 0) {
                  ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges06Amt__IM_Charges06Amt;
              }
              else {
                  ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges06Amt__IM_Charges06Amt;
              }
          }
                      
          if (ObjInvoice.Charges07Amt__IM_Charges07Amt != 0) {                  
              Type = ObjInvoice.Charges07Perc__IM_Charges07Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Charges07Amt__IM_Charges07Amt != 0) {
                  ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges07Amt__IM_Charges07Amt;
              }
              else {
                  ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges07Amt__IM_Charges07Amt;
              }
          }
                      
          if (ObjInvoice.Charges08Amt__IM_Charges08Amt != 0) {                  
              Type = ObjInvoice.Charges08Perc__IM_Charges08Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Charges08Amt__IM_Charges08Amt != 0) {
                  ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges08Amt__IM_Charges08Amt;
              }
              else {
                  ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges08Amt__IM_Charges08Amt;
              }
          }
                      
          if (ObjInvoice.Charges09Amt__IM_Charges09Amt != 0) {                  
              Type = ObjInvoice.Charges09Perc__IM_Charges09Perc.Substring(0, 1); 
              // Slots never offset each other. A charge 8 marked "+" with 40 and a charge 9 marked
              // "-" with 40 raise AddAmt and LessAmt by 40 each, and neither total cancels the
              // other here.
              if (Type == "+" && ObjInvoice.Charges09Amt__IM_Charges09Amt != 0) {
                  ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges09Amt__IM_Charges09Amt;
              }
              else {
                  ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges09Amt__IM_Charges09Amt;
              }
          }
                      
          if (ObjInvoice.Charges10Amt__IM_Charges10Amt != 0) {                  
              Type = ObjInvoice.Charges10Perc__IM_Charges10Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Charges10Amt__IM_Charges10Amt != 0) {
                  ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges10Amt__IM_Charges10Amt;
              }
              else {
                  ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges10Amt__IM_Charges10Amt;
              }
          }

          // Taxes 6 to 10 follow charges 6 to 10 and keep the same rule as taxes 1 to 5.
          if (ObjInvoice.Tax06Amt__IM_Tax06Amt != 0) {                  
              Type = ObjInvoice.Tax06Perc__IM_Tax06Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Tax06Amt__IM_Tax06Amt != 0) {
                  ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax06Amt__IM_Tax06Amt;
              }
              else {
                  ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax06Amt__IM_Tax06Amt;
              }
          }
                      
          if (ObjInvoice.Tax07Amt__IM_Tax07Amt != 0) {                  
              Type = ObjInvoice.Tax07Perc__IM_Tax07Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Tax07Amt__IM_Tax07Amt != 0) {
                  ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax07Amt__IM_Tax07Amt;
              }
              else {
                  ObjInvoice.LessAmt__IM_LessAmt +=ObjInvoice.Tax07Amt__IM_Tax07Amt;
              }
          }
                      
          if (ObjInvoice.Tax08Amt__IM_Tax08Amt != 0) {                  
              Type = ObjInvoice.Tax08Perc__IM_Tax08Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Tax08Amt__IM_Tax08Amt != 0) {
                  ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax08Amt__IM_Tax08Amt;
              }
              else {
                  ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax08Amt__IM_Tax08Amt;
              }
          }
                      
          if (ObjInvoice.Tax09Amt__IM_Tax09Amt != 0) {                  
              Type = ObjInvoice.Tax09Perc__IM_Tax09Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Tax09Amt__IM_Tax09Amt != 0) {
                  ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax09Amt__IM_Tax09Amt;
              }
              else {
                  ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax09Amt__IM_Tax09Amt;
              }
          }
                      
          if (ObjInvoice.Tax10Amt__IM_Tax10Amt != 0) {                  
              Type = ObjInvoice.Tax10Perc__IM_Tax10Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Tax10Amt__IM_Tax10Amt != 0) {
                  ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax10Amt__IM_Tax10Amt;
              }
              else {
                  ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax10Amt__IM_Tax10Amt;
              }
          }
                      
          if (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0) {                  
              Type = ObjInvoice.Charges11Perc__IM_Charges11Perc.Substring(0, 1); 
              // A "+" in slot 11 is added unchanged, like every other slot; only its less branch
              // differs.
              if (Type == "+" && ObjInvoice.Charges11Amt__IM_Charges11Amt != 0) {
                  ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges11Amt__IM_Charges11Amt;
              }
              else {
                  // Unlike the other slots, this one negates the amount before adding it to
                  // LessAmt. A "-" amount stored as -50 raises LessAmt by 50.
                  ObjInvoice.LessAmt__IM_LessAmt += (-1) * ObjInvoice.Charges11Amt__IM_Charges11Amt;
              }
          }
                      
          if (ObjInvoice.Charges12Amt__IM_Charges12Amt != 0) {                  
              Type = ObjInvoice.Charges12Perc__IM_Charges12Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Charges12Amt__IM_Charges12Amt != 0) {
                  ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges12Amt__IM_Charges12Amt;
              }
              else {
                  // From slot 12 on, the less branch again adds the amount with its stored sign. A
                  // "-" amount of -50 in slot 11 raises LessAmt by 50, while the same amount in
                  // slot 12 lowers it by 50.
                  ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges12Amt__IM_Charges12Amt;
              }
          }
                      
          if (ObjInvoice.Charges13Amt__IM_Charges13Amt != 0) {                  
              Type = ObjInvoice.Charges13Perc__IM_Charges13Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Charges13Amt__IM_Charges13Amt != 0) {
                  ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges13Amt__IM_Charges13Amt;
              }
              else {
                  ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges13Amt__IM_Charges13Amt;
              }
          }
                      
          if (ObjInvoice.Charges14Amt__IM_Charges14Amt != 0) {                  
              Type = ObjInvoice.Charges14Perc__IM_Charges14Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Charges14Amt__IM_Charges14Amt != 0) {
                  ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges14Amt__IM_Charges14Amt;
              }
              else {
                  ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges14Amt__IM_Charges14Amt;
              }
          }
                      
          // Slot 15 is the last charge read. Both totals are still unrounded at this point, so
          // every slot's contribution enters the final rounding at full precision.
          if (ObjInvoice.Charges15Amt__IM_Charges15Amt != 0) {                  
              Type = ObjInvoice.Charges15Perc__IM_Charges15Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Charges15Amt__IM_Charges15Amt != 0) {
                  ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges15Amt__IM_Charges15Amt;
              }
              else {
                  ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges15Amt__IM_Charges15Amt;
              }
          }

          // A negative round-off goes to LessAmt as a positive figure, because subtracting it
          // flips its sign. For example, -0.40 raises LessAmt by 0.40, and +0.30 raises AddAmt by
          // 0.30. A zero round-off takes the else branch and adds nothing.
          if (ObjInvoice.RoundOff__IM_RndOff < 0) {
              // The round-off has no Perc text and no Substring call, so unlike the slots this
              // step cannot throw on an empty or null string.
              ObjInvoice.LessAmt__IM_LessAmt -= ObjInvoice.RoundOff__IM_RndOff;
          }
          else {
              // Together with the branch above, the round-off step can only make a total grow,
              // never shrink.
              ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.RoundOff__IM_RndOff;
          }
          // Rounding happens once, after all the sums, so no per-line rounding error builds up.
          // For example, an AddAmt of 118.004999 becomes 118.00. Math.Round defaults to banker's
          // rounding, so an exact 2.345 becomes 2.34 when the value is decimal.
          ObjInvoice.AddAmt__IM_AddAmt = Math.Round(ObjInvoice.AddAmt__IM_AddAmt, 2);
          // Each total is rounded on its own, so the gap between them can be 0.01 away from the
          // raw gap rounded once. With AddAmt 10.006 and LessAmt 5.004, the rounded totals are
          // 10.01 and 5.00, a gap of 5.01, while rounding the raw gap of 5.002 gives 5.00.
          ObjInvoice.LessAmt__IM_LessAmt = Math.Round(ObjInvoice.LessAmt__IM_LessAmt, 2);
      }
    }
}

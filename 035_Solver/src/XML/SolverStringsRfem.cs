/*
 * Maps a string ID and a language code to a fixed text, using a switch on the ID nested around a
 * switch on the language. Its keys and texts match those of SolverStringsEsa.GetText entry for
 * entry, so a text changed in one table keeps its old wording in the other. Only the codes "ENU"
 * and "CSY" have texts. Any other code, an unknown ID, or null for either gives "?", never null.
 * No formatting is applied, so '#' marks reach the caller unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using Solver.JSON;

namespace Solver.XML
{
public static partial class SolverStringsRfem
{
/// <summary>
/// Called with one argument it uses "ENU": GetText("BSOLV_IDS_X_0084") gives "Step", while
/// GetText("BSOLV_IDS_X_0084", "CSY") gives "Krok". A key with other letter case or a trailing
/// space matches no case and gives "?".
/// </summary>
public static string GetText(string ID, string LANG = "ENU")
{
// This is only an initial value; the default branches and every language case overwrite it before
// the return.
string text = "";
switch (ID)
{
// The "?" result lets a caller tell a missing key from a present one without a null check; a
// missing language gives the same "?".
default:
text = "?"; 
break;
case "BSOLV_IDS_E_0000":
switch (LANG)
{
default:
text = "?"; 
break;
// Returned with its '#' unfilled; turning "Message # not found." into "Message 17 not found." is
// left to the caller.
case "ENU":text=  @"Message # not found.";break;
case "CSY":text=  @"Zpráva # nebyla nalezena.";break;
}
break;
case "BSOLV_IDS_X_0056":
switch (LANG)
{
default:
text = "?"; 
break;
case "ENU":text=  @"Node";break;
case "CSY":text=  @"Uzel";break;
}
break;
case "BSOLV_IDS_X_0058":
switch (LANG)
{
default:
text = "?"; 
break;
case "ENU":text=  @"Increment";break;
case "CSY":text=  @"Přírůstek";break;
}
break;
case "BSOLV_IDS_X_0059":
switch (LANG)
{
default:
text = "?"; 
break;
case "ENU":text=  @"Iteration";break;
case "CSY":text=  @"Iterace";break;
}
break;
case "BSOLV_IDS_X_0084":
switch (LANG)
{
default:
text = "?"; 
break;
case "ENU":text=  @"Step";break;
case "CSY":text=  @"Krok";break;
}
break;
case "BSOLV_IDS_X_0085":
switch (LANG)
{
default:
text = "?"; 
break;
// The unit in brackets is part of the text itself, in both languages.
case "ENU":text=  @"Load [%]";break;
case "CSY":text=  @"Zatížení [%]";break;
}
break;
case "BSOLV_IDS_X_0086":
switch (LANG)
{
default:
text = "?"; 
break;
case "ENU":text=  @"Show";break;
case "CSY":text=  @"Zobrazit";break;
}
break;
case "BSOLV_IDS_X_0087":
switch (LANG)
{
default:
text = "?"; 
break;
case "ENU":text=  @"Value";break;
case "CSY":text=  @"Hodnota";break;
}
break;
case "BSOLV_IDS_X_0088":
switch (LANG)
{
default:
text = "?"; 
break;
case "ENU":text=  @"Parameter";break;
case "CSY":text=  @"Parametr";break;
}
break;
case "BSOLV_IDS_X_0089":
switch (LANG)
{
default:
text = "?"; 
break;
case "ENU":text=  @"Full load";break;
case "CSY":text=  @"Plné zatížení";break;
}
break;
case "BSOLV_IDS_X_0093":
switch (LANG)
{
default:
text = "?"; 
break;
case "ENU":text=  @"Yes";break;
case "CSY":text=  @"Ano";break;
}
break;
case "BSOLV_IDS_X_0094":
switch (LANG)
{
default:
text = "?"; 
break;
case "ENU":text=  @"No";break;
case "CSY":text=  @"Ne";break;
}
break;
case "BSOLV_IDS_X_0095":
switch (LANG)
{
default:
text = "?"; 
break;
case "ENU":text=  @"End increment";break;
case "CSY":text=  @"Ukončit přírůstek";break;
}
break;
case "BSOLV_IDS_X_0096":
switch (LANG)
{
default:
text = "?"; 
break;
case "ENU":text=  @"Do you really want to end the calculation?";break;
case "CSY":text=  @"Chcete výpočet opravdu ukončit?";break;
}
break;
case "BSOLV_IDS_X_0100":
switch (LANG)
{
default:
text = "?"; 
break;
// A second entry with a '#' mark, again returned as stored.
case "ENU":text=  @"Eigenvalues # were not found.";break;
case "CSY":text=  @"Vlastní čísla # nebyla nalezena.";break;
}
break;
case "BSOLV_IDS_X_0101":
switch (LANG)
{
default:
text = "?"; 
break;
case "ENU":text=  @"Eigenvalue No.";break;
case "CSY":text=  @"Vlastní číslo č.";break;
}
break;
case "BSOLV_IDS_X_0102":
switch (LANG)
{
default:
text = "?"; 
break;
case "ENU":text=  @"Frequency";break;
case "CSY":text=  @"Frekvence";break;
}
break;
case "BSOLV_IDS_X_0103":
switch (LANG)
{
default:
text = "?"; 
break;
case "ENU":text=  @"Eigenperiod";break;
case "CSY":text=  @"Vlastní perioda";break;
}
break;
case "BSOLV_IDS_X_0104":
switch (LANG)
{
default:
text = "?"; 
break;
// The same text is given for both language codes.
case "ENU":text=  @"FE Solver...";break;
case "CSY":text=  @"FE Solver...";break;
}
break;
case "BSOLV_IDS_X_SEND":
switch (LANG)
{
default:
text = "?"; 
break;
case "ENU":text=  @"Send";break;
case "CSY":text=  @"Odeslat";break;
}
break;
case "BSOLV_IDS_X_SAVE":
switch (LANG)
{
default:
text = "?"; 
break;
case "ENU":text=  @"Save...";break;
case "CSY":text=  @"Uložit...";break;
}
break;
case "BSOLV_IDS_X_CANCEL":
switch (LANG)
{
default:
text = "?"; 
break;
case "ENU":text=  @"Cancel";break;
case "CSY":text=  @"Storno";break;
}
break;
case "BSOLV_IDS_X_PASSED_PARAMETERS":
switch (LANG)
{
default:
text = "?"; 
break;
case "ENU":text=  @"Passed parameters:";break;
case "CSY":text=  @"Seznam předaných parametrů:";break;
}
break;
case "BSOLV_IDS_X_PASSED_PARAMETERS_EMAIL":
switch (LANG)
{
default:
text = "?"; 
break;
// Its texts equal those of BSOLV_IDS_X_PASSED_PARAMETERS, but the two keys are separate cases and
// must be edited separately.
case "ENU":text=  @"Passed parameters:";break;
case "CSY":text=  @"Seznam předaných parametrů:";break;
}
break;
case "BSOLV_IDS_X_CRASH_TEXT":
switch (LANG)
{
default:
text = "?"; 
break;
case "ENU":text=  @"The calculation ended with an error. Send or save the passed parameters for the support.";break;
case "CSY":text=  @"Výpočet skončil chybou. Odešlete nebo uložte předané parametry pro podporu.";break;
}
break;
case "BSOLV_IDS_X_CRASH_TEXT_INFO":
switch (LANG)
{
default:
text = "?"; 
break;
case "ENU":text=  @"The mail program opens with the report.";break;
case "CSY":text=  @"Otevře se poštovní program se zprávou.";break;
}
break;
case "BSOLV_IDS_X_EMAIL_SUBJECT":
switch (LANG)
{
default:
text = "?"; 
break;
case "ENU":text=  @"Solver error report";break;
case "CSY":text=  @"Hlášení chyby solveru";break;
}
break;
case "BSOLV_IDS_X_Unit":
switch (LANG)
{
default:
text = "?"; 
break;
case "ENU":text=  @"Unit";break;
case "CSY":text=  @"Jednotka";break;
}
break;
// The keys from here to the end are in mixed case, unlike the numbered ones, and must be passed
// exactly as written.
case "BSOLV_IDS_X_Question":
switch (LANG)
{
default:
text = "?"; 
break;
case "ENU":text=  @"Question";break;
case "CSY":text=  @"Dotaz";break;
}
break;
case "BSOLV_IDS_X_Error":
switch (LANG)
{
default:
text = "?"; 
break;
case "ENU":text=  @"Error";break;
case "CSY":text=  @"Chyba";break;
}
break;
case "BSOLV_IDS_X_Warning":
switch (LANG)
{
default:
text = "?"; 
break;
case "ENU":text=  @"Warning";break;
case "CSY":text=  @"Varování";break;
}
break;
case "BSOLV_IDS_X_WarningNo":
switch (LANG)
{
default:
text = "?"; 
break;
case "ENU":text=  @"Warning No.";break;
case "CSY":text=  @"Varování č.";break;
}
break;
case "BSOLV_IDS_X_Information":
switch (LANG)
{
default:
text = "?"; 
break;
case "ENU":text=  @"Information";break;
case "CSY":text=  @"Informace";break;
}
break;
}
// Each break leaves only its own switch, so control always reaches this return with text set.
return text;
}
}
}

/*
 * Builds a fixed lookup table of 166 mapping records, where the list index equals the number in
 * the term code: entry 0 is a blank placeholder and entries 1 to 165 carry "BT-1" to "BT-165". The
 * single static method first creates all records. It then fills one property at a time across
 * every index, in six passes: term code, example value, form label, internal field name, XRechnung
 * element path and ZUGFeRD element name. The passes reach records only by position, so a row stays
 * consistent only while each index means the same term in all six blocks. An empty string marks a
 * missing entry, and none of the six properties is left null.
 */
using pelronor;
using System.Collections.Generic;
using System.Windows.Forms;

namespace pelronor
{
  internal partial class cls_listen
  {
    /// <summary>
    /// Takes no input and keeps no cached copy, so every call allocates a new list and 166 new
    /// records. A caller may change the returned records without affecting the result of a later
    /// call. The method's cost is one allocation per record plus 996 plain property assignments,
    /// six for each index.
    /// </summary>
    static private List<cls_xrech_zgf_mapping> pr_f_liste_erstellen_xrech_zgf_mapping()
    {
      List<cls_xrech_zgf_mapping> lo_liste = null;
      lo_liste = null;
      // The list is created empty. Its records are added by the loop below, because the List<T>
      // indexer never grows a list and every assignment further down indexes an existing position.
      lo_liste = new List<cls_xrech_zgf_mapping>();
      // The bound 166 equals the highest index used below (165) plus one. Adding a term means
      // raising this bound and adding a matching assignment in each of the six blocks. If the
      // bound is raised but an index is missed in a block, that record keeps its constructor
      // default for that property. If a block indexes past the bound, List<T> throws
      // ArgumentOutOfRangeException.
      for (int ln_index = 0; ln_index < 166; ln_index++)
      {
        // Each record comes from the parameterless constructor of cls_xrech_zgf_mapping. Whatever
        // defaults it sets for the six properties filled here are overwritten by the passes that
        // follow.
        lo_liste.Add(new cls_xrech_zgf_mapping());
      }

      // Index 0 gets an empty code so that index n lines up with the code "BT-n". A caller holding
      // a term number can use it directly as the index. For example, "BT-131" sits at
      // lo_liste[131], and that position also holds its example "4743.75" and field name
      // "line_net_amount".
      lo_liste[0].p_bg_bt = "";
      // From here to the end of the block, each code is "BT-" followed by the index, without gaps.
      // No entry holds a code of any other shape.
      lo_liste[1].p_bg_bt = "BT-1";
      lo_liste[2].p_bg_bt = "BT-2";
      lo_liste[3].p_bg_bt = "BT-3";
      lo_liste[4].p_bg_bt = "BT-4";
      lo_liste[5].p_bg_bt = "BT-5";
      lo_liste[6].p_bg_bt = "BT-6";
      lo_liste[7].p_bg_bt = "BT-7";
      lo_liste[8].p_bg_bt = "BT-8";
      lo_liste[9].p_bg_bt = "BT-9";
      lo_liste[10].p_bg_bt = "BT-10";
      lo_liste[11].p_bg_bt = "BT-11";
      lo_liste[12].p_bg_bt = "BT-12";
      lo_liste[13].p_bg_bt = "BT-13";
      lo_liste[14].p_bg_bt = "BT-14";
      lo_liste[15].p_bg_bt = "BT-15";
      lo_liste[16].p_bg_bt = "BT-16";
      lo_liste[17].p_bg_bt = "BT-17";
      lo_liste[18].p_bg_bt = "BT-18";
      lo_liste[19].p_bg_bt = "BT-19";
      lo_liste[20].p_bg_bt = "BT-20";
      lo_liste[21].p_bg_bt = "BT-21";
      lo_liste[22].p_bg_bt = "BT-22";
      lo_liste[23].p_bg_bt = "BT-23";
      lo_liste[24].p_bg_bt = "BT-24";
      lo_liste[25].p_bg_bt = "BT-25";
      lo_liste[26].p_bg_bt = "BT-26";
      lo_liste[27].p_bg_bt = "BT-27";
      lo_liste[28].p_bg_bt = "BT-28";
      lo_liste[29].p_bg_bt = "BT-29";
      lo_liste[30].p_bg_bt = "BT-30";
      lo_liste[31].p_bg_bt = "BT-31";
      lo_liste[32].p_bg_bt = "BT-32";
      lo_liste[33].p_bg_bt = "BT-33";
      lo_liste[34].p_bg_bt = "BT-34";
      lo_liste[35].p_bg_bt = "BT-35";
      lo_liste[36].p_bg_bt = "BT-36";
      lo_liste[37].p_bg_bt = "BT-37";
      lo_liste[38].p_bg_bt = "BT-38";
      lo_liste[39].p_bg_bt = "BT-39";
      lo_liste[40].p_bg_bt = "BT-40";
      lo_liste[41].p_bg_bt = "BT-41";
      lo_liste[42].p_bg_bt = "BT-42";
      lo_liste[43].p_bg_bt = "BT-43";
      lo_liste[44].p_bg_bt = "BT-44";
      lo_liste[45].p_bg_bt = "BT-45";
      lo_liste[46].p_bg_bt = "BT-46";
      lo_liste[47].p_bg_bt = "BT-47";
      lo_liste[48].p_bg_bt = "BT-48";
      lo_liste[49].p_bg_bt = "BT-49";
      lo_liste[50].p_bg_bt = "BT-50";
      lo_liste[51].p_bg_bt = "BT-51";
      lo_liste[52].p_bg_bt = "BT-52";
      lo_liste[53].p_bg_bt = "BT-53";
      lo_liste[54].p_bg_bt = "BT-54";
      lo_liste[55].p_bg_bt = "BT-55";
      lo_liste[56].p_bg_bt = "BT-56";
      lo_liste[57].p_bg_bt = "BT-57";
      lo_liste[58].p_bg_bt = "BT-58";
      lo_liste[59].p_bg_bt = "BT-59";
      lo_liste[60].p_bg_bt = "BT-60";
      lo_liste[61].p_bg_bt = "BT-61";
      lo_liste[62].p_bg_bt = "BT-62";
      lo_liste[63].p_bg_bt = "BT-63";
      lo_liste[64].p_bg_bt = "BT-64";
      lo_liste[65].p_bg_bt = "BT-65";
      lo_liste[66].p_bg_bt = "BT-66";
      lo_liste[67].p_bg_bt = "BT-67";
      lo_liste[68].p_bg_bt = "BT-68";
      lo_liste[69].p_bg_bt = "BT-69";
      lo_liste[70].p_bg_bt = "BT-70";
      lo_liste[71].p_bg_bt = "BT-71";
      lo_liste[72].p_bg_bt = "BT-72";
      lo_liste[73].p_bg_bt = "BT-73";
      lo_liste[74].p_bg_bt = "BT-74";
      lo_liste[75].p_bg_bt = "BT-75";
      lo_liste[76].p_bg_bt = "BT-76";
      lo_liste[77].p_bg_bt = "BT-77";
      lo_liste[78].p_bg_bt = "BT-78";
      lo_liste[79].p_bg_bt = "BT-79";
      lo_liste[80].p_bg_bt = "BT-80";
      lo_liste[81].p_bg_bt = "BT-81";
      lo_liste[82].p_bg_bt = "BT-82";
      lo_liste[83].p_bg_bt = "BT-83";
      lo_liste[84].p_bg_bt = "BT-84";
      lo_liste[85].p_bg_bt = "BT-85";
      lo_liste[86].p_bg_bt = "BT-86";
      lo_liste[87].p_bg_bt = "BT-87";
      lo_liste[88].p_bg_bt = "BT-88";
      lo_liste[89].p_bg_bt = "BT-89";
      lo_liste[90].p_bg_bt = "BT-90";
      lo_liste[91].p_bg_bt = "BT-91";
      lo_liste[92].p_bg_bt = "BT-92";
      lo_liste[93].p_bg_bt = "BT-93";
      lo_liste[94].p_bg_bt = "BT-94";
      lo_liste[95].p_bg_bt = "BT-95";
      lo_liste[96].p_bg_bt = "BT-96";
      lo_liste[97].p_bg_bt = "BT-97";
      lo_liste[98].p_bg_bt = "BT-98";
      lo_liste[99].p_bg_bt = "BT-99";
      lo_liste[100].p_bg_bt = "BT-100";
      lo_liste[101].p_bg_bt = "BT-101";
      lo_liste[102].p_bg_bt = "BT-102";
      lo_liste[103].p_bg_bt = "BT-103";
      lo_liste[104].p_bg_bt = "BT-104";
      lo_liste[105].p_bg_bt = "BT-105";
      lo_liste[106].p_bg_bt = "BT-106";
      lo_liste[107].p_bg_bt = "BT-107";
      lo_liste[108].p_bg_bt = "BT-108";
      lo_liste[109].p_bg_bt = "BT-109";
      lo_liste[110].p_bg_bt = "BT-110";
      lo_liste[111].p_bg_bt = "BT-111";
      lo_liste[112].p_bg_bt = "BT-112";
      lo_liste[113].p_bg_bt = "BT-113";
      lo_liste[114].p_bg_bt = "BT-114";
      lo_liste[115].p_bg_bt = "BT-115";
      lo_liste[116].p_bg_bt = "BT-116";
      lo_liste[117].p_bg_bt = "BT-117";
      lo_liste[118].p_bg_bt = "BT-118";
      lo_liste[119].p_bg_bt = "BT-119";
      lo_liste[120].p_bg_bt = "BT-120";
      lo_liste[121].p_bg_bt = "BT-121";
      lo_liste[122].p_bg_bt = "BT-122";
      lo_liste[123].p_bg_bt = "BT-123";
      lo_liste[124].p_bg_bt = "BT-124";
      lo_liste[125].p_bg_bt = "BT-125";
      lo_liste[126].p_bg_bt = "BT-126";
      lo_liste[127].p_bg_bt = "BT-127";
      lo_liste[128].p_bg_bt = "BT-128";
      lo_liste[129].p_bg_bt = "BT-129";
      lo_liste[130].p_bg_bt = "BT-130";
      lo_liste[131].p_bg_bt = "BT-131";
      lo_liste[132].p_bg_bt = "BT-132";
      lo_liste[133].p_bg_bt = "BT-133";
      lo_liste[134].p_bg_bt = "BT-134";
      lo_liste[135].p_bg_bt = "BT-135";
      lo_liste[136].p_bg_bt = "BT-136";
      lo_liste[137].p_bg_bt = "BT-137";
      lo_liste[138].p_bg_bt = "BT-138";
      lo_liste[139].p_bg_bt = "BT-139";
      lo_liste[140].p_bg_bt = "BT-140";
      lo_liste[141].p_bg_bt = "BT-141";
      lo_liste[142].p_bg_bt = "BT-142";
      lo_liste[143].p_bg_bt = "BT-143";
      lo_liste[144].p_bg_bt = "BT-144";
      lo_liste[145].p_bg_bt = "BT-145";
      lo_liste[146].p_bg_bt = "BT-146";
      lo_liste[147].p_bg_bt = "BT-147";
      lo_liste[148].p_bg_bt = "BT-148";
      lo_liste[149].p_bg_bt = "BT-149";
      lo_liste[150].p_bg_bt = "BT-150";
      lo_liste[151].p_bg_bt = "BT-151";
      lo_liste[152].p_bg_bt = "BT-152";
      lo_liste[153].p_bg_bt = "BT-153";
      lo_liste[154].p_bg_bt = "BT-154";
      lo_liste[155].p_bg_bt = "BT-155";
      lo_liste[156].p_bg_bt = "BT-156";
      lo_liste[157].p_bg_bt = "BT-157";
      lo_liste[158].p_bg_bt = "BT-158";
      lo_liste[159].p_bg_bt = "BT-159";
      lo_liste[160].p_bg_bt = "BT-160";
      lo_liste[161].p_bg_bt = "BT-161";
      lo_liste[162].p_bg_bt = "BT-162";
      lo_liste[163].p_bg_bt = "BT-163";
      lo_liste[164].p_bg_bt = "BT-164";
      // BT-165 is the last term. Index 165 is the final position the loop above created.
      lo_liste[165].p_bg_bt = "BT-165";

      // Example values. Only a handful of line-level terms carry one (indexes 126 to 135, 148,
      // 157, 158, 160 and 161); every other entry is an empty string. All values are stored as
      // plain text, and nothing in this method parses or checks them.
      lo_liste[0].p_wert = "";
      lo_liste[1].p_wert = "";
      lo_liste[2].p_wert = "";
      lo_liste[3].p_wert = "";
      lo_liste[4].p_wert = "";
      lo_liste[5].p_wert = "";
      lo_liste[6].p_wert = "";
      lo_liste[7].p_wert = "";
      lo_liste[8].p_wert = "";
      lo_liste[9].p_wert = "";
      lo_liste[10].p_wert = "";
      lo_liste[11].p_wert = "";
      lo_liste[12].p_wert = "";
      lo_liste[13].p_wert = "";
      lo_liste[14].p_wert = "";
      lo_liste[15].p_wert = "";
      lo_liste[16].p_wert = "";
      lo_liste[17].p_wert = "";
      lo_liste[18].p_wert = "";
      lo_liste[19].p_wert = "";
      lo_liste[20].p_wert = "";
      lo_liste[21].p_wert = "";
      lo_liste[22].p_wert = "";
      lo_liste[23].p_wert = "";
      lo_liste[24].p_wert = "";
      lo_liste[25].p_wert = "";
      lo_liste[26].p_wert = "";
      lo_liste[27].p_wert = "";
      lo_liste[28].p_wert = "";
      lo_liste[29].p_wert = "";
      lo_liste[30].p_wert = "";
      lo_liste[31].p_wert = "";
      lo_liste[32].p_wert = "";
      lo_liste[33].p_wert = "";
      lo_liste[34].p_wert = "";
      lo_liste[35].p_wert = "";
      lo_liste[36].p_wert = "";
      lo_liste[37].p_wert = "";
      lo_liste[38].p_wert = "";
      lo_liste[39].p_wert = "";
      lo_liste[40].p_wert = "";
      lo_liste[41].p_wert = "";
      lo_liste[42].p_wert = "";
      lo_liste[43].p_wert = "";
      lo_liste[44].p_wert = "";
      lo_liste[45].p_wert = "";
      lo_liste[46].p_wert = "";
      lo_liste[47].p_wert = "";
      lo_liste[48].p_wert = "";
      lo_liste[49].p_wert = "";
      lo_liste[50].p_wert = "";
      lo_liste[51].p_wert = "";
      lo_liste[52].p_wert = "";
      lo_liste[53].p_wert = "";
      lo_liste[54].p_wert = "";
      lo_liste[55].p_wert = "";
      lo_liste[56].p_wert = "";
      lo_liste[57].p_wert = "";
      lo_liste[58].p_wert = "";
      lo_liste[59].p_wert = "";
      lo_liste[60].p_wert = "";
      lo_liste[61].p_wert = "";
      lo_liste[62].p_wert = "";
      lo_liste[63].p_wert = "";
      lo_liste[64].p_wert = "";
      lo_liste[65].p_wert = "";
      lo_liste[66].p_wert = "";
      lo_liste[67].p_wert = "";
      lo_liste[68].p_wert = "";
      lo_liste[69].p_wert = "";
      lo_liste[70].p_wert = "";
      lo_liste[71].p_wert = "";
      lo_liste[72].p_wert = "";
      lo_liste[73].p_wert = "";
      lo_liste[74].p_wert = "";
      lo_liste[75].p_wert = "";
      lo_liste[76].p_wert = "";
      lo_liste[77].p_wert = "";
      lo_liste[78].p_wert = "";
      lo_liste[79].p_wert = "";
      lo_liste[80].p_wert = "";
      lo_liste[81].p_wert = "";
      lo_liste[82].p_wert = "";
      lo_liste[83].p_wert = "";
      lo_liste[84].p_wert = "";
      lo_liste[85].p_wert = "";
      lo_liste[86].p_wert = "";
      lo_liste[87].p_wert = "";
      lo_liste[88].p_wert = "";
      lo_liste[89].p_wert = "";
      lo_liste[90].p_wert = "";
      lo_liste[91].p_wert = "";
      lo_liste[92].p_wert = "";
      lo_liste[93].p_wert = "";
      lo_liste[94].p_wert = "";
      lo_liste[95].p_wert = "";
      lo_liste[96].p_wert = "";
      lo_liste[97].p_wert = "";
      lo_liste[98].p_wert = "";
      lo_liste[99].p_wert = "";
      lo_liste[100].p_wert = "";
      lo_liste[101].p_wert = "";
      lo_liste[102].p_wert = "";
      lo_liste[103].p_wert = "";
      lo_liste[104].p_wert = "";
      lo_liste[105].p_wert = "";
      lo_liste[106].p_wert = "";
      lo_liste[107].p_wert = "";
      lo_liste[108].p_wert = "";
      lo_liste[109].p_wert = "";
      lo_liste[110].p_wert = "";
      lo_liste[111].p_wert = "";
      lo_liste[112].p_wert = "";
      lo_liste[113].p_wert = "";
      lo_liste[114].p_wert = "";
      lo_liste[115].p_wert = "";
      lo_liste[116].p_wert = "";
      lo_liste[117].p_wert = "";
      lo_liste[118].p_wert = "";
      lo_liste[119].p_wert = "";
      lo_liste[120].p_wert = "";
      lo_liste[121].p_wert = "";
      lo_liste[122].p_wert = "";
      lo_liste[123].p_wert = "";
      lo_liste[124].p_wert = "";
      lo_liste[125].p_wert = "";
      // Indexes 126 to 135 form one unbroken run of line-level examples. According to the
      // field-name column they are the line identifier, line note, object identifier, quantity,
      // unit code, net amount, order line reference, accounting reference, and the period start
      // and end.
      lo_liste[126].p_wert = "1";
      lo_liste[127].p_wert = "Die letzte ...";
      lo_liste[128].p_wert = "ANG9876543210";
      lo_liste[129].p_wert = "1";
      lo_liste[130].p_wert = "XPP";
      // This amount uses a point as its decimal separator, while the example at index 148 uses a
      // comma. Code that converts these examples to numbers therefore cannot assume one culture
      // for both.
      lo_liste[131].p_wert = "4743.75";
      lo_liste[132].p_wert = "6171175.1";
      lo_liste[133].p_wert = "Konto 1";
      lo_liste[134].p_wert = "01.01.2016";
      lo_liste[135].p_wert = "31.12.2016";
      lo_liste[136].p_wert = "";
      lo_liste[137].p_wert = "";
      lo_liste[138].p_wert = "";
      lo_liste[139].p_wert = "";
      lo_liste[140].p_wert = "";
      lo_liste[141].p_wert = "";
      lo_liste[142].p_wert = "";
      lo_liste[143].p_wert = "";
      // Both period examples, here and on the next line, are written day, month, year with dots as
      // separators. Turning them into an XML date therefore needs an explicit parse format rather
      // than a default one.
      lo_liste[144].p_wert = "";
      lo_liste[145].p_wert = "";
      lo_liste[146].p_wert = "";
      lo_liste[147].p_wert = "";
      // The comma here is a decimal separator in German notation. With the current-culture setting
      // of an English system, a plain number parse would not read this as the value the label
      // suggests.
      lo_liste[148].p_wert = "168,125";
      lo_liste[149].p_wert = "";
      lo_liste[150].p_wert = "";
      lo_liste[151].p_wert = "";
      lo_liste[152].p_wert = "";
      lo_liste[153].p_wert = "";
      lo_liste[154].p_wert = "";
      lo_liste[155].p_wert = "";
      lo_liste[156].p_wert = "";
      // The standard identifier and classification examples stay text, so leading digits and the
      // letter in the second value survive unchanged. Their example values, form labels and
      // ZUGFeRD names all sit at the same two indexes, 157 and 158.
      lo_liste[157].p_wert = "123456789";
      lo_liste[158].p_wert = "0721-880X";
      lo_liste[159].p_wert = "";
      // Indexes 160 and 161 belong together as a name and its value. Their ZUGFeRD entries are
      // paired the same way, as Description and Value under one parent element.
      lo_liste[160].p_wert = "Farbe";
      lo_liste[161].p_wert = "Blau";
      lo_liste[162].p_wert = "";
      lo_liste[163].p_wert = "";
      lo_liste[164].p_wert = "";
      lo_liste[165].p_wert = "";

      // Form labels are German captions. Only seven terms carry one: 128, 132, 133, 148, 156, 157
      // and 158. For every other term the label is empty, meaning this table offers no caption for
      // it.
      lo_liste[0].p_frm_name = "";
      lo_liste[1].p_frm_name = "";
      lo_liste[2].p_frm_name = "";
      lo_liste[3].p_frm_name = "";
      lo_liste[4].p_frm_name = "";
      lo_liste[5].p_frm_name = "";
      lo_liste[6].p_frm_name = "";
      lo_liste[7].p_frm_name = "";
      lo_liste[8].p_frm_name = "";
      lo_liste[9].p_frm_name = "";
      lo_liste[10].p_frm_name = "";
      lo_liste[11].p_frm_name = "";
      lo_liste[12].p_frm_name = "";
      lo_liste[13].p_frm_name = "";
      lo_liste[14].p_frm_name = "";
      lo_liste[15].p_frm_name = "";
      lo_liste[16].p_frm_name = "";
      lo_liste[17].p_frm_name = "";
      lo_liste[18].p_frm_name = "";
      lo_liste[19].p_frm_name = "";
      lo_liste[20].p_frm_name = "";
      lo_liste[21].p_frm_name = "";
      lo_liste[22].p_frm_name = "";
      lo_liste[23].p_frm_name = "";
      lo_liste[24].p_frm_name = "";
      lo_liste[25].p_frm_name = "";
      lo_liste[26].p_frm_name = "";
      lo_liste[27].p_frm_name = "";
      lo_liste[28].p_frm_name = "";
      lo_liste[29].p_frm_name = "";
      lo_liste[30].p_frm_name = "";
      lo_liste[31].p_frm_name = "";
      lo_liste[32].p_frm_name = "";
      lo_liste[33].p_frm_name = "";
      lo_liste[34].p_frm_name = "";
      lo_liste[35].p_frm_name = "";
      lo_liste[36].p_frm_name = "";
      lo_liste[37].p_frm_name = "";
      lo_liste[38].p_frm_name = "";
      lo_liste[39].p_frm_name = "";
      lo_liste[40].p_frm_name = "";
      lo_liste[41].p_frm_name = "";
      lo_liste[42].p_frm_name = "";
      lo_liste[43].p_frm_name = "";
      lo_liste[44].p_frm_name = "";
      lo_liste[45].p_frm_name = "";
      lo_liste[46].p_frm_name = "";
      lo_liste[47].p_frm_name = "";
      lo_liste[48].p_frm_name = "";
      lo_liste[49].p_frm_name = "";
      lo_liste[50].p_frm_name = "";
      lo_liste[51].p_frm_name = "";
      lo_liste[52].p_frm_name = "";
      lo_liste[53].p_frm_name = "";
      lo_liste[54].p_frm_name = "";
      lo_liste[55].p_frm_name = "";
      lo_liste[56].p_frm_name = "";
      lo_liste[57].p_frm_name = "";
      lo_liste[58].p_frm_name = "";
      lo_liste[59].p_frm_name = "";
      lo_liste[60].p_frm_name = "";
      lo_liste[61].p_frm_name = "";
      lo_liste[62].p_frm_name = "";
      lo_liste[63].p_frm_name = "";
      lo_liste[64].p_frm_name = "";
      lo_liste[65].p_frm_name = "";
      lo_liste[66].p_frm_name = "";
      lo_liste[67].p_frm_name = "";
      lo_liste[68].p_frm_name = "";
      lo_liste[69].p_frm_name = "";
      lo_liste[70].p_frm_name = "";
      lo_liste[71].p_frm_name = "";
      lo_liste[72].p_frm_name = "";
      lo_liste[73].p_frm_name = "";
      lo_liste[74].p_frm_name = "";
      lo_liste[75].p_frm_name = "";
      lo_liste[76].p_frm_name = "";
      lo_liste[77].p_frm_name = "";
      lo_liste[78].p_frm_name = "";
      lo_liste[79].p_frm_name = "";
      lo_liste[80].p_frm_name = "";
      lo_liste[81].p_frm_name = "";
      lo_liste[82].p_frm_name = "";
      lo_liste[83].p_frm_name = "";
      lo_liste[84].p_frm_name = "";
      lo_liste[85].p_frm_name = "";
      lo_liste[86].p_frm_name = "";
      lo_liste[87].p_frm_name = "";
      lo_liste[88].p_frm_name = "";
      lo_liste[89].p_frm_name = "";
      lo_liste[90].p_frm_name = "";
      lo_liste[91].p_frm_name = "";
      lo_liste[92].p_frm_name = "";
      lo_liste[93].p_frm_name = "";
      lo_liste[94].p_frm_name = "";
      lo_liste[95].p_frm_name = "";
      lo_liste[96].p_frm_name = "";
      lo_liste[97].p_frm_name = "";
      lo_liste[98].p_frm_name = "";
      lo_liste[99].p_frm_name = "";
      lo_liste[100].p_frm_name = "";
      lo_liste[101].p_frm_name = "";
      lo_liste[102].p_frm_name = "";
      lo_liste[103].p_frm_name = "";
      lo_liste[104].p_frm_name = "";
      lo_liste[105].p_frm_name = "";
      lo_liste[106].p_frm_name = "";
      lo_liste[107].p_frm_name = "";
      lo_liste[108].p_frm_name = "";
      lo_liste[109].p_frm_name = "";
      lo_liste[110].p_frm_name = "";
      lo_liste[111].p_frm_name = "";
      lo_liste[112].p_frm_name = "";
      lo_liste[113].p_frm_name = "";
      lo_liste[114].p_frm_name = "";
      lo_liste[115].p_frm_name = "";
      lo_liste[116].p_frm_name = "";
      lo_liste[117].p_frm_name = "";
      lo_liste[118].p_frm_name = "";
      lo_liste[119].p_frm_name = "";
      lo_liste[120].p_frm_name = "";
      lo_liste[121].p_frm_name = "";
      lo_liste[122].p_frm_name = "";
      lo_liste[123].p_frm_name = "";
      lo_liste[124].p_frm_name = "";
      lo_liste[125].p_frm_name = "";
      lo_liste[126].p_frm_name = "";
      lo_liste[127].p_frm_name = "";
      // The label for index 128 goes with the example "ANG9876543210" and the field name
      // "line_object_identifier". This row has no ZUGFeRD name.
      lo_liste[128].p_frm_name = "Objektkennung";
      lo_liste[129].p_frm_name = "";
      lo_liste[130].p_frm_name = "";
      lo_liste[131].p_frm_name = "";
      // Indexes 132 and 133 are two of the few rows filled in all six columns: code, example,
      // label, field name, XRechnung path and ZUGFeRD name.
      lo_liste[132].p_frm_name = "Auftragspositionsnr.";
      lo_liste[133].p_frm_name = "Kontierungshinweis";
      lo_liste[134].p_frm_name = "";
      lo_liste[135].p_frm_name = "";
      lo_liste[136].p_frm_name = "";
      lo_liste[137].p_frm_name = "";
      lo_liste[138].p_frm_name = "";
      lo_liste[139].p_frm_name = "";
      lo_liste[140].p_frm_name = "";
      lo_liste[141].p_frm_name = "";
      lo_liste[142].p_frm_name = "";
      lo_liste[143].p_frm_name = "";
      lo_liste[144].p_frm_name = "";
      lo_liste[145].p_frm_name = "";
      lo_liste[146].p_frm_name = "";
      lo_liste[147].p_frm_name = "";
      // Index 148 is also filled in every column. Its label, the example "168,125", the field name
      // "gross_price" and the ZUGFeRD name "GrossUnitPrice" all describe the same term.
      lo_liste[148].p_frm_name = "Listenpreis";
      lo_liste[149].p_frm_name = "";
      lo_liste[150].p_frm_name = "";
      lo_liste[151].p_frm_name = "";
      lo_liste[152].p_frm_name = "";
      lo_liste[153].p_frm_name = "";
      lo_liste[154].p_frm_name = "";
      lo_liste[155].p_frm_name = "";
      // Index 156 has a label but no example value. Indexes 157 and 158 have both.
      lo_liste[156].p_frm_name = "Artikelkennung des Käufers";
      lo_liste[157].p_frm_name = "Kennung";
      lo_liste[158].p_frm_name = "Klassifizierung";
      lo_liste[159].p_frm_name = "";
      lo_liste[160].p_frm_name = "";
      lo_liste[161].p_frm_name = "";
      lo_liste[162].p_frm_name = "";
      lo_liste[163].p_frm_name = "";
      lo_liste[164].p_frm_name = "";
      lo_liste[165].p_frm_name = "";

      // Internal field names are not unique. "name" appears at 27, 44, 59 and 153, and
      // "address_line_1" at 35, 50, 64 and 75. A field name alone therefore does not identify a
      // row; the index or the term code does.
      lo_liste[0].p_programm_name = "";
      // The first three terms have distinct names. Index 4 gets an empty name and also has no
      // XRechnung path, so its row holds only its code.
      lo_liste[1].p_programm_name = "invoice_number";
      lo_liste[2].p_programm_name = "invoice_issue_date";
      lo_liste[3].p_programm_name = "invoice_type_code";
      lo_liste[4].p_programm_name = "";
      lo_liste[5].p_programm_name = "invoice_currency_code";
      lo_liste[6].p_programm_name = "vat_accounting_currency_code";
      lo_liste[7].p_programm_name = "value_added_tax_point_date";
      lo_liste[8].p_programm_name = "value_added_tax_point_date_code";
      lo_liste[9].p_programm_name = "payment_due_date";
      lo_liste[10].p_programm_name = "buyer_reference";
      lo_liste[11].p_programm_name = "project_reference";
      lo_liste[12].p_programm_name = "contract_reference";
      lo_liste[13].p_programm_name = "purchase_order_reference";
      lo_liste[14].p_programm_name = "sales_order_reference";
      lo_liste[15].p_programm_name = "receiving_advice_reference";
      lo_liste[16].p_programm_name = "despatch_advice_reference";
      lo_liste[17].p_programm_name = "tender_or_lot_reference";
      lo_liste[18].p_programm_name = "invoiced_object_identifier";
      lo_liste[19].p_programm_name = "buyer_accounting_reference";
      // Index 20 has a field name but no XRechnung path, and so do indexes 23 to 26. These names
      // cannot be matched to an XRechnung element through this table.
      lo_liste[20].p_programm_name = "payment_terms";
      lo_liste[21].p_programm_name = "subject_code";
      lo_liste[22].p_programm_name = "note";
      lo_liste[23].p_programm_name = "business_process_type";
      lo_liste[24].p_programm_name = "specification_identifier";
      lo_liste[25].p_programm_name = "reference";
      lo_liste[26].p_programm_name = "issue_date";
      // Indexes 27 to 43 form one party block. It holds name, trading name, identifiers,
      // electronic address, postal address and contact, seventeen entries in all.
      lo_liste[27].p_programm_name = "name";
      lo_liste[28].p_programm_name = "trading_name";
      lo_liste[29].p_programm_name = "identifier";
      lo_liste[30].p_programm_name = "legal_registration_identifier";
      lo_liste[31].p_programm_name = "vat_identifier";
      lo_liste[32].p_programm_name = "tax_registration_identifier";
      lo_liste[33].p_programm_name = "additional_legal_information";
      lo_liste[34].p_programm_name = "electronic_address";
      lo_liste[35].p_programm_name = "address_line_1";
      lo_liste[36].p_programm_name = "address_line_2";
      lo_liste[37].p_programm_name = "city";
      lo_liste[38].p_programm_name = "post_code";
      lo_liste[39].p_programm_name = "country_subdivision";
      lo_liste[40].p_programm_name = "country_code";
      lo_liste[41].p_programm_name = "point";
      lo_liste[42].p_programm_name = "telephone_number";
      lo_liste[43].p_programm_name = "email_address";
      // Indexes 44 to 58 reuse the names of the first party block, fifteen entries without the tax
      // registration and additional legal information terms. Their XRechnung paths match too, so
      // only the index tells the two blocks apart.
      lo_liste[44].p_programm_name = "name";
      lo_liste[45].p_programm_name = "trading_name";
      lo_liste[46].p_programm_name = "identifier";
      lo_liste[47].p_programm_name = "legal_registration_identifier";
      lo_liste[48].p_programm_name = "vat_identifier";
      lo_liste[49].p_programm_name = "electronic_address";
      lo_liste[50].p_programm_name = "address_line_1";
      lo_liste[51].p_programm_name = "address_line_2";
      lo_liste[52].p_programm_name = "city";
      lo_liste[53].p_programm_name = "post_code";
      lo_liste[54].p_programm_name = "country_subdivision";
      lo_liste[55].p_programm_name = "country_code";
      lo_liste[56].p_programm_name = "point";
      lo_liste[57].p_programm_name = "telephone_number";
      lo_liste[58].p_programm_name = "email_address";
      // Indexes 59 to 61 reuse "name", "identifier" and "legal_registration_identifier" a third
      // time, and none of them has an XRechnung path.
      lo_liste[59].p_programm_name = "name";
      lo_liste[60].p_programm_name = "identifier";
      lo_liste[61].p_programm_name = "legal_registration_identifier";
      // Indexes 62 to 69 carry their own names for the tax representative and their address
      // fields, again all without XRechnung paths.
      lo_liste[62].p_programm_name = "tax_representative_name";
      lo_liste[63].p_programm_name = "tax_rep_vat_ident";
      lo_liste[64].p_programm_name = "address_line_1";
      lo_liste[65].p_programm_name = "address_line_2";
      lo_liste[66].p_programm_name = "city";
      lo_liste[67].p_programm_name = "post_code";
      lo_liste[68].p_programm_name = "country_subdivision";
      lo_liste[69].p_programm_name = "country_code";
      // Indexes 70 to 80 hold a party name, a location identifier, a delivery date, a period and
      // an address. Only the period start and end (73 and 74) have an XRechnung path.
      lo_liste[70].p_programm_name = "party_name";
      lo_liste[71].p_programm_name = "location_identifier";
      lo_liste[72].p_programm_name = "actual_delivery_date";
      lo_liste[73].p_programm_name = "start_date";
      lo_liste[74].p_programm_name = "end_date";
      lo_liste[75].p_programm_name = "address_line_1";
      lo_liste[76].p_programm_name = "address_line_2";
      lo_liste[77].p_programm_name = "city";
      lo_liste[78].p_programm_name = "post_code";
      lo_liste[79].p_programm_name = "country_subdivision";
      lo_liste[80].p_programm_name = "country_code";
      // Indexes 81 to 91 cover payment means, remittance text, account and card details, and
      // mandate data. None of them has an XRechnung or ZUGFeRD entry.
      lo_liste[81].p_programm_name = "means_type_code";
      lo_liste[82].p_programm_name = "means_text";
      lo_liste[83].p_programm_name = "remittance_information";
      lo_liste[84].p_programm_name = "account_identifier";
      lo_liste[85].p_programm_name = "account_name";
      lo_liste[86].p_programm_name = "service_provider_identifier";
      lo_liste[87].p_programm_name = "primary_account_number";
      lo_liste[88].p_programm_name = "holder_name";
      lo_liste[89].p_programm_name = "mandate_reference_identifier";
      lo_liste[90].p_programm_name = "bank_assigned_creditor_id";
      lo_liste[91].p_programm_name = "debited_account_identifier";
      // Indexes 92 to 98 and 99 to 105 are two runs with identical field names: amount, base
      // amount, percentage, category code, rate, reason and reason code. Only the position tells
      // the first run from the second.
      lo_liste[92].p_programm_name = "amount";
      lo_liste[93].p_programm_name = "base_amount";
      lo_liste[94].p_programm_name = "percentage";
      lo_liste[95].p_programm_name = "vat_category_code";
      lo_liste[96].p_programm_name = "vat_rate";
      lo_liste[97].p_programm_name = "reason";
      lo_liste[98].p_programm_name = "reason_code";
      lo_liste[99].p_programm_name = "amount";
      lo_liste[100].p_programm_name = "base_amount";
      lo_liste[101].p_programm_name = "percentage";
      lo_liste[102].p_programm_name = "vat_category_code";
      lo_liste[103].p_programm_name = "vat_rate";
      lo_liste[104].p_programm_name = "reason";
      lo_liste[105].p_programm_name = "reason_code";
      // Indexes 106 to 115 are the document totals, from the sum of line net amounts to the amount
      // due. Each name is distinct, but no path is stored for any of them.
      lo_liste[106].p_programm_name = "sum_of_invoice_line_net_amount";
      lo_liste[107].p_programm_name = "sum_of_allowances_on_doc_level";
      lo_liste[108].p_programm_name = "sum_of_charges_on_document_level";
      lo_liste[109].p_programm_name = "total_amount_without_vat";
      lo_liste[110].p_programm_name = "total_vat_amount";
      lo_liste[111].p_programm_name = "total_vat_amount_in_account_curr";
      lo_liste[112].p_programm_name = "total_amount_with_vat";
      lo_liste[113].p_programm_name = "paid_amount";
      lo_liste[114].p_programm_name = "rounding_amount";
      lo_liste[115].p_programm_name = "amount_due_for_payment";
      lo_liste[116].p_programm_name = "category_taxable_amount";
      lo_liste[117].p_programm_name = "category_tax_amount";
      // Within the VAT breakdown at 116 to 121, the category code and rate are stored under the
      // short names "id" and "percent". This differs from the "vat_category_code" and "vat_rate"
      // names used elsewhere.
      lo_liste[118].p_programm_name = "id";
      lo_liste[119].p_programm_name = "percent";
      lo_liste[120].p_programm_name = "tax_exemption_reason";
      lo_liste[121].p_programm_name = "tax_exemption_reason_code";
      // Indexes 122 to 125 describe supporting documents: reference, description, external
      // location and attachment.
      lo_liste[122].p_programm_name = "supporting_document_reference";
      lo_liste[123].p_programm_name = "supporting_document_description";
      lo_liste[124].p_programm_name = "external_document_location";
      lo_liste[125].p_programm_name = "attached_document";
      // From index 126 to 161 every term belongs to an invoice line, as the XRechnung paths below
      // confirm by starting with cac:InvoiceLine.
      lo_liste[126].p_programm_name = "line_identifier";
      lo_liste[127].p_programm_name = "line_note";
      lo_liste[128].p_programm_name = "line_object_identifier";
      lo_liste[129].p_programm_name = "quantity";
      lo_liste[130].p_programm_name = "quantity_unit_of_measure_code";
      lo_liste[131].p_programm_name = "line_net_amount";
      lo_liste[132].p_programm_name = "referenced_purch_order_line_ref";
      // "buyer_accounting_reference" also appears at index 19. The document-level and line-level
      // terms share the name and differ only by position.
      lo_liste[133].p_programm_name = "buyer_accounting_reference";
      // "start_date" and "end_date" repeat the names used at 73 and 74, this time for the line
      // period.
      lo_liste[134].p_programm_name = "start_date";
      lo_liste[135].p_programm_name = "end_date";
      // Indexes 136 to 140 and 141 to 145 repeat the same five names, without category code or
      // rate. These are the line-level counterparts of the runs at 92 and 99.
      lo_liste[136].p_programm_name = "amount";
      lo_liste[137].p_programm_name = "base_amount";
      lo_liste[138].p_programm_name = "percentage";
      lo_liste[139].p_programm_name = "reason";
      lo_liste[140].p_programm_name = "reason_code";
      lo_liste[141].p_programm_name = "amount";
      lo_liste[142].p_programm_name = "base_amount";
      lo_liste[143].p_programm_name = "percentage";
      lo_liste[144].p_programm_name = "reason";
      lo_liste[145].p_programm_name = "reason_code";
      // Indexes 146 to 152 cover the line price: net price, discount, gross price, base quantity
      // and its unit, item category code and rate. The "item_" prefix on the last two keeps them
      // apart from the earlier VAT names.
      lo_liste[146].p_programm_name = "net_price";
      lo_liste[147].p_programm_name = "price_discount";
      lo_liste[148].p_programm_name = "gross_price";
      lo_liste[149].p_programm_name = "price_base_quantity";
      lo_liste[150].p_programm_name = "price_base_quant_unit_meas_code";
      lo_liste[151].p_programm_name = "item_vat_category_code";
      lo_liste[152].p_programm_name = "item_vat_rate";
      lo_liste[153].p_programm_name = "name";
      lo_liste[154].p_programm_name = "description";
      lo_liste[155].p_programm_name = "sellers_identifier";
      lo_liste[156].p_programm_name = "buyers_identifier";
      lo_liste[157].p_programm_name = "standard_identifier";
      lo_liste[158].p_programm_name = "classification_identifier";
      lo_liste[159].p_programm_name = "country_of_origin";
      lo_liste[160].p_programm_name = "attribute_name";
      lo_liste[161].p_programm_name = "attribute_value";
      // The last four terms all carry "address_line_3" and, below, the same XRechnung path. Only
      // their codes, BT-162 to BT-165, tell which address each belongs to.
      lo_liste[162].p_programm_name = "address_line_3";
      lo_liste[163].p_programm_name = "address_line_3";
      lo_liste[164].p_programm_name = "address_line_3";
      lo_liste[165].p_programm_name = "address_line_3";

      // XRechnung paths are UBL element names joined by "//". The cac prefix marks aggregate
      // components and the cbc prefix basic components. No path includes the document root
      // element, and an empty string means no path is stored for that term.
      lo_liste[0].p_xrechnung = "";
      lo_liste[1].p_xrechnung = "cbc:ID";
      lo_liste[2].p_xrechnung = "cbc:IssueDate";
      lo_liste[3].p_xrechnung = "cbc:InvoiceTypeCode";
      lo_liste[4].p_xrechnung = "";
      lo_liste[5].p_xrechnung = "cbc:DocumentCurrencyCode";
      lo_liste[6].p_xrechnung = "cbc:TaxCurrencyCode";
      lo_liste[7].p_xrechnung = "cbc:TaxPointDate";
      // Index 8 uses a two-step path inside cac:InvoicePeriod. That is the same aggregate that
      // indexes 73 and 74 use for the period start and end.
      lo_liste[8].p_xrechnung = "cac:InvoicePeriod//cbc:DescriptionCode";
      lo_liste[9].p_xrechnung = "cbc:DueDate";
      lo_liste[10].p_xrechnung = "cbc:BuyerReference";
      // Each reference term from 11 to 18 ends in cbc:ID under its own document reference
      // aggregate. The exception is 14, which shares the aggregate of 13 but ends in
      // cbc:SalesOrderID.
      lo_liste[11].p_xrechnung = "cac:ProjectReference//cbc:ID";
      lo_liste[12].p_xrechnung = "cac:ContractDocumentReference//cbc:ID";
      lo_liste[13].p_xrechnung = "cac:OrderReference//cbc:ID";
      lo_liste[14].p_xrechnung = "cac:OrderReference//cbc:SalesOrderID";
      lo_liste[15].p_xrechnung = "cac:ReceiptDocumentReference//cbc:ID";
      lo_liste[16].p_xrechnung = "cac:DespatchDocumentReference//cbc:ID";
      lo_liste[17].p_xrechnung = "cac:OriginatorDocumentReference//cbc:ID";
      lo_liste[18].p_xrechnung = "cac:AdditionalDocumentReference//cbc:ID";
      lo_liste[19].p_xrechnung = "cbc:AccountingCost";
      // Index 20 has no path. Indexes 21 and 22 both point at cbc:Note, so the path alone does not
      // say which of the two terms a note carries.
      lo_liste[20].p_xrechnung = "";
      lo_liste[21].p_xrechnung = "cbc:Note";
      lo_liste[22].p_xrechnung = "cbc:Note";
      lo_liste[23].p_xrechnung = "";
      lo_liste[24].p_xrechnung = "";
      lo_liste[25].p_xrechnung = "";
      lo_liste[26].p_xrechnung = "";
      // The party paths all start at cac:Party and do not name the enclosing seller or buyer
      // element. A consumer has to supply that context itself. Indexes 31 and 32 share the same
      // path.
      lo_liste[27].p_xrechnung = "cac:Party//cac:PartyLegalEntity//cbc:RegistrationName";
      lo_liste[28].p_xrechnung = "cac:Party//cac:PartyName//cbc:Name";
      lo_liste[29].p_xrechnung = "cac:Party//cac:PartyIdentification//cbc:ID";
      lo_liste[30].p_xrechnung = "cac:Party//cac:PartyLegalEntity//cbc:CompanyID";
      lo_liste[31].p_xrechnung = "cac:Party//cac:PartyTaxScheme//cbc:CompanyID";
      lo_liste[32].p_xrechnung = "cac:Party//cac:PartyTaxScheme//cbc:CompanyID";
      lo_liste[33].p_xrechnung = "cac:Party//cac:PartyLegalEntity//cbc:CompanyLegalForm";
      lo_liste[34].p_xrechnung = "cac:Party//cbc:EndpointID";
      lo_liste[35].p_xrechnung = "cac:Party//cac:PostalAddress//cbc:StreetName";
      lo_liste[36].p_xrechnung = "cac:Party//cac:PostalAddress//cbc:AdditionalStreetName";
      lo_liste[37].p_xrechnung = "cac:Party//cac:PostalAddress//cbc:CityName";
      lo_liste[38].p_xrechnung = "cac:Party//cac:PostalAddress//cbc:PostalZone";
      lo_liste[39].p_xrechnung = "cac:Party//cac:PostalAddress//cbc:CountrySubentity";
      lo_liste[40].p_xrechnung = "cac:Party//cac:PostalAddress//cac:Country//cbc:IdentificationCode";
      lo_liste[41].p_xrechnung = "cac:Party//cac:Contact//cbc:Name";
      lo_liste[42].p_xrechnung = "cac:Party//cac:Contact//cbc:Telephone";
      lo_liste[43].p_xrechnung = "cac:Party//cac:Contact//cbc:ElectronicMail";
      // Indexes 44 to 58 repeat the paths of the first party block. Which party a path refers to
      // therefore follows only from the index.
      lo_liste[44].p_xrechnung = "cac:Party//cac:PartyLegalEntity//cbc:RegistrationName";
      lo_liste[45].p_xrechnung = "cac:Party//cac:PartyName//cbc:Name";
      lo_liste[46].p_xrechnung = "cac:Party//cac:PartyIdentification//cbc:ID";
      lo_liste[47].p_xrechnung = "cac:Party//cac:PartyLegalEntity//cbc:CompanyID";
      lo_liste[48].p_xrechnung = "cac:Party//cac:PartyTaxScheme//cbc:CompanyID";
      lo_liste[49].p_xrechnung = "cac:Party//cbc:EndpointID";
      lo_liste[50].p_xrechnung = "cac:Party//cac:PostalAddress//cbc:StreetName";
      lo_liste[51].p_xrechnung = "cac:Party//cac:PostalAddress//cbc:AdditionalStreetName";
      lo_liste[52].p_xrechnung = "cac:Party//cac:PostalAddress//cbc:CityName";
      lo_liste[53].p_xrechnung = "cac:Party//cac:PostalAddress//cbc:PostalZone";
      lo_liste[54].p_xrechnung = "cac:Party//cac:PostalAddress//cbc:CountrySubentity";
      lo_liste[55].p_xrechnung = "cac:Party//cac:PostalAddress//cac:Country//cbc:IdentificationCode";
      lo_liste[56].p_xrechnung = "cac:Party//cac:Contact//cbc:Name";
      lo_liste[57].p_xrechnung = "cac:Party//cac:Contact//cbc:Telephone";
      lo_liste[58].p_xrechnung = "cac:Party//cac:Contact//cbc:ElectronicMail";
      // Indexes 59 to 72 have no XRechnung path, matching the block of terms from 59 to 72
      // described in the field-name column.
      lo_liste[59].p_xrechnung = "";
      lo_liste[60].p_xrechnung = "";
      lo_liste[61].p_xrechnung = "";
      lo_liste[62].p_xrechnung = "";
      lo_liste[63].p_xrechnung = "";
      lo_liste[64].p_xrechnung = "";
      lo_liste[65].p_xrechnung = "";
      lo_liste[66].p_xrechnung = "";
      lo_liste[67].p_xrechnung = "";
      lo_liste[68].p_xrechnung = "";
      lo_liste[69].p_xrechnung = "";
      lo_liste[70].p_xrechnung = "";
      lo_liste[71].p_xrechnung = "";
      lo_liste[72].p_xrechnung = "";
      // Indexes 73 and 74 use the document-level invoice period. Indexes 134 and 135 use the same
      // two elements below cac:InvoiceLine.
      lo_liste[73].p_xrechnung = "cac:InvoicePeriod//cbc:StartDate";
      lo_liste[74].p_xrechnung = "cac:InvoicePeriod//cbc:EndDate";
      // Indexes 75 to 125 have no XRechnung path. This covers the delivery address, payment,
      // allowance, totals, VAT breakdown and supporting-document terms.
      lo_liste[75].p_xrechnung = "";
      lo_liste[76].p_xrechnung = "";
      lo_liste[77].p_xrechnung = "";
      lo_liste[78].p_xrechnung = "";
      lo_liste[79].p_xrechnung = "";
      lo_liste[80].p_xrechnung = "";
      lo_liste[81].p_xrechnung = "";
      lo_liste[82].p_xrechnung = "";
      lo_liste[83].p_xrechnung = "";
      lo_liste[84].p_xrechnung = "";
      lo_liste[85].p_xrechnung = "";
      lo_liste[86].p_xrechnung = "";
      lo_liste[87].p_xrechnung = "";
      lo_liste[88].p_xrechnung = "";
      lo_liste[89].p_xrechnung = "";
      lo_liste[90].p_xrechnung = "";
      lo_liste[91].p_xrechnung = "";
      lo_liste[92].p_xrechnung = "";
      lo_liste[93].p_xrechnung = "";
      lo_liste[94].p_xrechnung = "";
      lo_liste[95].p_xrechnung = "";
      lo_liste[96].p_xrechnung = "";
      lo_liste[97].p_xrechnung = "";
      lo_liste[98].p_xrechnung = "";
      lo_liste[99].p_xrechnung = "";
      lo_liste[100].p_xrechnung = "";
      lo_liste[101].p_xrechnung = "";
      lo_liste[102].p_xrechnung = "";
      lo_liste[103].p_xrechnung = "";
      lo_liste[104].p_xrechnung = "";
      lo_liste[105].p_xrechnung = "";
      lo_liste[106].p_xrechnung = "";
      lo_liste[107].p_xrechnung = "";
      lo_liste[108].p_xrechnung = "";
      lo_liste[109].p_xrechnung = "";
      lo_liste[110].p_xrechnung = "";
      lo_liste[111].p_xrechnung = "";
      lo_liste[112].p_xrechnung = "";
      lo_liste[113].p_xrechnung = "";
      lo_liste[114].p_xrechnung = "";
      lo_liste[115].p_xrechnung = "";
      lo_liste[116].p_xrechnung = "";
      lo_liste[117].p_xrechnung = "";
      lo_liste[118].p_xrechnung = "";
      lo_liste[119].p_xrechnung = "";
      lo_liste[120].p_xrechnung = "";
      lo_liste[121].p_xrechnung = "";
      lo_liste[122].p_xrechnung = "";
      lo_liste[123].p_xrechnung = "";
      lo_liste[124].p_xrechnung = "";
      lo_liste[125].p_xrechnung = "";
      // Every path from here to index 161 starts with cac:InvoiceLine. That prefix separates
      // line-level terms from the document-level ones above.
      lo_liste[126].p_xrechnung = "cac:InvoiceLine//cbc:ID";
      lo_liste[127].p_xrechnung = "cac:InvoiceLine//cbc:Note";
      lo_liste[128].p_xrechnung = "cac:InvoiceLine//cac:DocumentReference//cbc:ID";
      // Indexes 129 and 130 point at the same element. The table does not say which part of that
      // element the quantity fills and which part the unit code fills.
      lo_liste[129].p_xrechnung = "cac:InvoiceLine//cbc:InvoicedQuantity";
      lo_liste[130].p_xrechnung = "cac:InvoiceLine//cbc:InvoicedQuantity";
      lo_liste[131].p_xrechnung = "cac:InvoiceLine//cbc:LineExtensionAmount";
      lo_liste[132].p_xrechnung = "cac:InvoiceLine//cac:OrderLineReference//cbc:LineID";
      lo_liste[133].p_xrechnung = "cac:InvoiceLine//cbc:AccountingCost";
      lo_liste[134].p_xrechnung = "cac:InvoiceLine//cac:InvoicePeriod//cbc:StartDate";
      lo_liste[135].p_xrechnung = "cac:InvoiceLine//cac:InvoicePeriod//cbc:EndDate";
      // Indexes 136 to 140 and 141 to 145 use identical paths under the line's
      // cac:AllowanceCharge. Whether a row is the first or the second run is known only from its
      // index.
      lo_liste[136].p_xrechnung = "cac:InvoiceLine//cac:AllowanceCharge//cbc:Amount";
      lo_liste[137].p_xrechnung = "cac:InvoiceLine//cac:AllowanceCharge//cbc:BaseAmount";
      lo_liste[138].p_xrechnung = "cac:InvoiceLine//cac:AllowanceCharge//cbc:MultiplierFactorNumeric";
      lo_liste[139].p_xrechnung = "cac:InvoiceLine//cac:AllowanceCharge//cbc:AllowanceChargeReason";
      lo_liste[140].p_xrechnung = "cac:InvoiceLine//cac:AllowanceCharge//cbc:AllowanceChargeReasonCode";
      lo_liste[141].p_xrechnung = "cac:InvoiceLine//cac:AllowanceCharge//cbc:Amount";
      lo_liste[142].p_xrechnung = "cac:InvoiceLine//cac:AllowanceCharge//cbc:BaseAmount";
      lo_liste[143].p_xrechnung = "cac:InvoiceLine//cac:AllowanceCharge//cbc:MultiplierFactorNumeric";
      lo_liste[144].p_xrechnung = "cac:InvoiceLine//cac:AllowanceCharge//cbc:AllowanceChargeReason";
      lo_liste[145].p_xrechnung = "cac:InvoiceLine//cac:AllowanceCharge//cbc:AllowanceChargeReasonCode";
      lo_liste[146].p_xrechnung = "cac:InvoiceLine//cac:Price//cbc:PriceAmount";
      // Indexes 147 and 148 reach into the allowance charge nested in cac:Price. This is a
      // different element from the line-level allowance charge above, although the final names are
      // the same.
      lo_liste[147].p_xrechnung = "cac:InvoiceLine//cac:Price//cac:AllowanceCharge//cbc:Amount";
      lo_liste[148].p_xrechnung = "cac:InvoiceLine//cac:Price//cac:AllowanceCharge//cbc:BaseAmount";
      // Indexes 149 and 150 share cbc:BaseQuantity, just as 129 and 130 share
      // cbc:InvoicedQuantity.
      lo_liste[149].p_xrechnung = "cac:InvoiceLine//cac:Price//cbc:BaseQuantity";
      lo_liste[150].p_xrechnung = "cac:InvoiceLine//cac:Price//cbc:BaseQuantity";
      // The item's tax category and rate sit under cac:ClassifiedTaxCategory, not under the
      // document-level tax aggregates. Those document-level aggregates have no path in this table.
      lo_liste[151].p_xrechnung = "cac:InvoiceLine//cac:ClassifiedTaxCategory//cbc:ID";
      lo_liste[152].p_xrechnung = "cac:InvoiceLine//cac:ClassifiedTaxCategory//cbc:Percent";
      lo_liste[153].p_xrechnung = "cac:InvoiceLine//cac:Item//cbc:Name";
      lo_liste[154].p_xrechnung = "cac:InvoiceLine//cac:Item//cbc:Description";
      lo_liste[155].p_xrechnung = "cac:InvoiceLine//cac:Item//cac:SellersItemIdentification//cbc:ID";
      lo_liste[156].p_xrechnung = "cac:InvoiceLine//cac:Item//cac:BuyersItemIdentification//cbc:ID";
      lo_liste[157].p_xrechnung = "cac:InvoiceLine//cac:Item//cac:StandardItemIdentification//cbc:ID";
      lo_liste[158].p_xrechnung = "cac:InvoiceLine//cac:Item//cac:CommodityClassification//cbc:ItemClassificationCode";
      lo_liste[159].p_xrechnung = "cac:InvoiceLine//cac:Item//cac:OriginCountry//cbc:IdentificationCode";
      lo_liste[160].p_xrechnung = "cac:InvoiceLine//cac:AdditionalItemProperty//cbc:Name";
      lo_liste[161].p_xrechnung = "cac:InvoiceLine//cac:AdditionalItemProperty//cbc:Value";
      // Indexes 162 to 165 all point at the same party address line. As with their field names,
      // only the term code tells them apart.
      lo_liste[162].p_xrechnung = "cac:Party//cac:PostalAddress//cac:AddressLine//cbc:Line";
      lo_liste[163].p_xrechnung = "cac:Party//cac:PostalAddress//cac:AddressLine//cbc:Line";
      lo_liste[164].p_xrechnung = "cac:Party//cac:PostalAddress//cac:AddressLine//cbc:Line";
      lo_liste[165].p_xrechnung = "cac:Party//cac:PostalAddress//cac:AddressLine//cbc:Line";

      // The ZUGFeRD column stores single element names, not paths. Only indexes 132, 133, 148,
      // 157, 158, 160 and 161 have one; all others are empty.
      lo_liste[0].p_zugferd = "";
      lo_liste[1].p_zugferd = "";
      lo_liste[2].p_zugferd = "";
      lo_liste[3].p_zugferd = "";
      lo_liste[4].p_zugferd = "";
      lo_liste[5].p_zugferd = "";
      lo_liste[6].p_zugferd = "";
      lo_liste[7].p_zugferd = "";
      lo_liste[8].p_zugferd = "";
      lo_liste[9].p_zugferd = "";
      lo_liste[10].p_zugferd = "";
      lo_liste[11].p_zugferd = "";
      lo_liste[12].p_zugferd = "";
      lo_liste[13].p_zugferd = "";
      lo_liste[14].p_zugferd = "";
      lo_liste[15].p_zugferd = "";
      lo_liste[16].p_zugferd = "";
      lo_liste[17].p_zugferd = "";
      lo_liste[18].p_zugferd = "";
      lo_liste[19].p_zugferd = "";
      lo_liste[20].p_zugferd = "";
      lo_liste[21].p_zugferd = "";
      lo_liste[22].p_zugferd = "";
      lo_liste[23].p_zugferd = "";
      lo_liste[24].p_zugferd = "";
      lo_liste[25].p_zugferd = "";
      lo_liste[26].p_zugferd = "";
      lo_liste[27].p_zugferd = "";
      lo_liste[28].p_zugferd = "";
      lo_liste[29].p_zugferd = "";
      lo_liste[30].p_zugferd = "";
      lo_liste[31].p_zugferd = "";
      lo_liste[32].p_zugferd = "";
      lo_liste[33].p_zugferd = "";
      lo_liste[34].p_zugferd = "";
      lo_liste[35].p_zugferd = "";
      lo_liste[36].p_zugferd = "";
      lo_liste[37].p_zugferd = "";
      lo_liste[38].p_zugferd = "";
      lo_liste[39].p_zugferd = "";
      lo_liste[40].p_zugferd = "";
      lo_liste[41].p_zugferd = "";
      lo_liste[42].p_zugferd = "";
      lo_liste[43].p_zugferd = "";
      lo_liste[44].p_zugferd = "";
      lo_liste[45].p_zugferd = "";
      lo_liste[46].p_zugferd = "";
      lo_liste[47].p_zugferd = "";
      lo_liste[48].p_zugferd = "";
      lo_liste[49].p_zugferd = "";
      lo_liste[50].p_zugferd = "";
      lo_liste[51].p_zugferd = "";
      lo_liste[52].p_zugferd = "";
      lo_liste[53].p_zugferd = "";
      lo_liste[54].p_zugferd = "";
      lo_liste[55].p_zugferd = "";
      lo_liste[56].p_zugferd = "";
      lo_liste[57].p_zugferd = "";
      lo_liste[58].p_zugferd = "";
      lo_liste[59].p_zugferd = "";
      lo_liste[60].p_zugferd = "";
      lo_liste[61].p_zugferd = "";
      lo_liste[62].p_zugferd = "";
      lo_liste[63].p_zugferd = "";
      lo_liste[64].p_zugferd = "";
      lo_liste[65].p_zugferd = "";
      lo_liste[66].p_zugferd = "";
      lo_liste[67].p_zugferd = "";
      lo_liste[68].p_zugferd = "";
      lo_liste[69].p_zugferd = "";
      lo_liste[70].p_zugferd = "";
      lo_liste[71].p_zugferd = "";
      lo_liste[72].p_zugferd = "";
      lo_liste[73].p_zugferd = "";
      lo_liste[74].p_zugferd = "";
      lo_liste[75].p_zugferd = "";
      lo_liste[76].p_zugferd = "";
      lo_liste[77].p_zugferd = "";
      lo_liste[78].p_zugferd = "";
      lo_liste[79].p_zugferd = "";
      lo_liste[80].p_zugferd = "";
      lo_liste[81].p_zugferd = "";
      lo_liste[82].p_zugferd = "";
      lo_liste[83].p_zugferd = "";
      lo_liste[84].p_zugferd = "";
      lo_liste[85].p_zugferd = "";
      lo_liste[86].p_zugferd = "";
      lo_liste[87].p_zugferd = "";
      lo_liste[88].p_zugferd = "";
      lo_liste[89].p_zugferd = "";
      lo_liste[90].p_zugferd = "";
      lo_liste[91].p_zugferd = "";
      lo_liste[92].p_zugferd = "";
      lo_liste[93].p_zugferd = "";
      lo_liste[94].p_zugferd = "";
      lo_liste[95].p_zugferd = "";
      lo_liste[96].p_zugferd = "";
      lo_liste[97].p_zugferd = "";
      lo_liste[98].p_zugferd = "";
      lo_liste[99].p_zugferd = "";
      lo_liste[100].p_zugferd = "";
      lo_liste[101].p_zugferd = "";
      lo_liste[102].p_zugferd = "";
      lo_liste[103].p_zugferd = "";
      lo_liste[104].p_zugferd = "";
      lo_liste[105].p_zugferd = "";
      lo_liste[106].p_zugferd = "";
      lo_liste[107].p_zugferd = "";
      lo_liste[108].p_zugferd = "";
      lo_liste[109].p_zugferd = "";
      lo_liste[110].p_zugferd = "";
      lo_liste[111].p_zugferd = "";
      lo_liste[112].p_zugferd = "";
      lo_liste[113].p_zugferd = "";
      lo_liste[114].p_zugferd = "";
      lo_liste[115].p_zugferd = "";
      lo_liste[116].p_zugferd = "";
      lo_liste[117].p_zugferd = "";
      lo_liste[118].p_zugferd = "";
      lo_liste[119].p_zugferd = "";
      lo_liste[120].p_zugferd = "";
      lo_liste[121].p_zugferd = "";
      lo_liste[122].p_zugferd = "";
      lo_liste[123].p_zugferd = "";
      lo_liste[124].p_zugferd = "";
      lo_liste[125].p_zugferd = "";
      lo_liste[126].p_zugferd = "";
      lo_liste[127].p_zugferd = "";
      lo_liste[128].p_zugferd = "";
      lo_liste[129].p_zugferd = "";
      lo_liste[130].p_zugferd = "";
      lo_liste[131].p_zugferd = "";
      // Indexes 132 and 133 are the only terms before 148 with a ZUGFeRD name. Both also have a
      // label and an example, so these rows are complete in every column.
      lo_liste[132].p_zugferd = "BuyerOrderReferencedDocument";
      lo_liste[133].p_zugferd = "ReceivableSpecifiedTradeAccountingAccounts";
      lo_liste[134].p_zugferd = "";
      lo_liste[135].p_zugferd = "";
      lo_liste[136].p_zugferd = "";
      lo_liste[137].p_zugferd = "";
      lo_liste[138].p_zugferd = "";
      lo_liste[139].p_zugferd = "";
      lo_liste[140].p_zugferd = "";
      lo_liste[141].p_zugferd = "";
      lo_liste[142].p_zugferd = "";
      lo_liste[143].p_zugferd = "";
      lo_liste[144].p_zugferd = "";
      lo_liste[145].p_zugferd = "";
      lo_liste[146].p_zugferd = "";
      lo_liste[147].p_zugferd = "";
      // "GrossUnitPrice" completes the row at index 148, which is filled in all six columns.
      lo_liste[148].p_zugferd = "GrossUnitPrice";
      lo_liste[149].p_zugferd = "";
      lo_liste[150].p_zugferd = "";
      lo_liste[151].p_zugferd = "";
      lo_liste[152].p_zugferd = "";
      lo_liste[153].p_zugferd = "";
      lo_liste[154].p_zugferd = "";
      lo_liste[155].p_zugferd = "";
      lo_liste[156].p_zugferd = "";
      // Indexes 157 and 158 are complete rows as well, each with example, label, field name,
      // XRechnung path and ZUGFeRD name.
      lo_liste[157].p_zugferd = "GlobalID";
      lo_liste[158].p_zugferd = "DesignatedProductClassification";
      lo_liste[159].p_zugferd = "";
      // Indexes 160 and 161 join a parent name and a child name with a hyphen, unlike the "//"
      // separator in the XRechnung column. A consumer splitting these names has to handle the two
      // separators differently.
      lo_liste[160].p_zugferd = "ApplicableProductCharacteristics-Description";
      lo_liste[161].p_zugferd = "ApplicableProductCharacteristics-Value";
      lo_liste[162].p_zugferd = "";
      lo_liste[163].p_zugferd = "";
      lo_liste[164].p_zugferd = "";
      lo_liste[165].p_zugferd = "";
      // The returned list always holds exactly 166 records in index order, and each of the six
      // properties set here holds a non-null string. The caller receives the only reference to
      // this list.
      return lo_liste;
    }
  }
}

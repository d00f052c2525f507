/*
 * Turns command-line arguments into a stored list of option pieces and then acts on that list. A
 * caller first runs p_f_initialisieren or p_f_initialisieren_v2. Each one splits every argument at
 * '/', trims the pieces, checks them against the allowed option list and keeps the accepted ones
 * in pr_liste_args. p_f_optionen_auswerten or p_f_optionen_auswerten_v2 then walks that list,
 * shows help for "?" or "h" and, in the v2 form, takes over an existing .xml file path;
 * p_f_option_bool answers single lookups afterwards. The initialising and evaluating methods share
 * the flags cls_statics.p_eigenschaften.p_stop and p_beenden and test them between steps.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace pelronor
{
    /// <summary>
    /// Keeps state between calls: pr_liste_args stays null until an initialising method has run, so
    /// the evaluating methods and p_f_option_bool depend on that call coming first.
    /// </summary>
    internal class cls_optionen
    {
        #region --- properties ---

            #region  --- fields ---

                /// <summary>
                /// Splits options out of arguments; with it, the argument "/a/b" yields the pieces
                /// "", "a" and "b", and the empty first piece is skipped later.
                /// </summary>
                private const char pr_trennzeichen = '/';

            #endregion  --- fields ---

            #region  --- objects ---

            #endregion  --- objects ---

            #region  --- strings ---

                /// <summary>
                /// Accepted, trimmed option pieces in argument order; replaced by a new list on
                /// each initialising call, duplicates are kept, and p_f_option_bool matches against
                /// it case-sensitively.
                /// </summary>
                private List<string> pr_liste_args { get; set; } = null;

            #endregion  --- strings ---
        #endregion --- properties ---

        #region --- constructor ---
        #endregion --- constructor ---

        #region --- methods ---

            #region --- public ---

                #region --- question ---

                /// <summary>
                /// Like p_f_initialisieren, except that only one-character pieces must appear in
                /// l_liste_programm_optionen; longer pieces, such as a path ending in .xml, pass
                /// unchecked and reach p_f_optionen_auswerten_v2. Returns true only when every
                /// argument was taken without a stop.
                /// </summary>
                internal bool p_f_initialisieren_v2 (List<string> l_liste_programm_optionen, string[] l_args)
                {
                        cls_startwerte.p_v_default();
                        string[] lsva_args_array_01 = null;
                        string[] lsva_args_array_item = null;
                        string lstr_meldung = null;
                        string lstr_item_trim_01 = null;
                        string lstr_wrong_item = null;
                        int li_count_01 = 0;
                        bool lb_back = false;
                        int li_pos = 0;
                        byte lby_case = 0;
                        byte lby_counter_01 = 0;
                        byte lby_counter_02 = 0;

                        lb_back = false;
                        // A for loop whose condition is lby_counter == lby_case with lby_case 1
                        // runs at most once; it serves as a block that break can leave early, and
                        // setting lby_case to 0 skips the next such block entirely.
                        lby_case = 1;
                        lby_counter_01 = 1;
                        // li_pos numbers the checks, 1 for the option list and 2 for l_args, so
                        // the code handed to cls_stop.p_f_err shows which one failed; a p_stop
                        // already true on entry also ends the block after the first check.
                        for (; lby_counter_01 == lby_case; lby_counter_01++)
                        {
                            li_pos++; if (l_liste_programm_optionen == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_pos)); }
                            if (cls_statics.p_eigenschaften.p_stop)break;

                            li_pos++; if (l_args == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_pos)); }
                            if (cls_statics.p_eigenschaften.p_stop)break;
                        }
                        lby_counter_01 = 0;
                        // With lby_case 0 the next loop's condition is 1 == 0, so no argument is
                        // parsed and the method returns false.
                        if (cls_statics.p_eigenschaften.p_stop)lby_case = 0;

                        lby_counter_02 = 1;
                        for (; lby_counter_02 == lby_case; lby_counter_02++)
                        {
                            // A fresh list on each call keeps pieces from an earlier call from
                            // mixing into this one.
                            pr_liste_args = null; pr_liste_args = new List<string>();

                            foreach (string lstr_item_01 in l_args)
                            {
                                // Example: the argument "/a/b" gives the pieces "", "a" and "b",
                                // which the inner loop handles one by one.
                                lsva_args_array_01 = null; lsva_args_array_01 = lstr_item_01.Split(pr_trennzeichen);
                                li_count_01 = 0; li_count_01 = lsva_args_array_01.Length;

                                foreach (string lstr_item_02 in lsva_args_array_01)
                                {
                                        lsva_args_array_item = null; lsva_args_array_item = lstr_item_02.Split(pr_trennzeichen);
                                        li_count_01 = 0; li_count_01 = lsva_args_array_item.Length;

                                        if (li_count_01 > 1)
                                        {
                                            lstr_wrong_item = string.Empty; lstr_wrong_item = lstr_item_02;
                                            break;
                                        }

                                        lstr_item_trim_01 = string.Empty; lstr_item_trim_01 = lsva_args_array_item[0];
                                        lstr_item_trim_01 = lstr_item_trim_01.Trim();
                                        // Empty or blank pieces, such as the one before a leading
                                        // '/' or between "//", are skipped and never stored.
                                        if (string.IsNullOrEmpty(lstr_item_trim_01))continue;

                                        // Only single-character pieces are looked up,
                                        // case-sensitively: "X" counts as unknown if only "x" is
                                        // listed. The first unknown piece ends the inner loop, so
                                        // later pieces of that argument are not added.
                                        if (lstr_item_trim_01.Length == 1)
                                        {
                                            if (!l_liste_programm_optionen.Contains(lstr_item_trim_01))
                                            {
                                                    lstr_wrong_item = string.Empty; lstr_wrong_item = lstr_item_trim_01;
                                                    break;
                                            }
                                        }
                                        
                                        pr_liste_args.Add(lstr_item_trim_01);
                                }

                                if (!string.IsNullOrEmpty(lstr_wrong_item))
                                {
                                    // The warning names the offending piece, e.g. "Unbekannte
                                    // Option: x".
                                    lstr_meldung = string.Empty; lstr_meldung += "Unbekannte Option: "; lstr_meldung += lstr_wrong_item;
                                    cls_msgbox.p_f_frm_msgbox_warnung_ok(lstr_meldung, true, null, true);
                                }

                                // li_pos is 2 after the null checks and rises once per argument,
                                // so an unknown piece in the first argument reports code 3 and one
                                // in the second argument reports 4.
                                li_pos++; if (!string.IsNullOrEmpty(lstr_wrong_item)) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_pos)); }
                                if (cls_statics.p_eigenschaften.p_stop)break;

                            }
                            if (cls_statics.p_eigenschaften.p_stop)break;

                            // Reached only when no argument caused a stop, so a true result means
                            // pr_liste_args holds the full accepted set.
                            lb_back = true;
                        }
                        lby_counter_02 = 0;
                        lsva_args_array_01 = null; lsva_args_array_item = null;
                        return lb_back;
                    }

                /// <summary>
                /// Must follow an initialising call, since reading pr_liste_args.Count throws
                /// NullReferenceException while the list is null. Returns true when the list was
                /// read to its end or help was shown; in the help case p_beenden is also set so the
                /// caller can end.
                /// </summary>
                internal bool p_f_optionen_auswerten_v2()
                {
                        cls_startwerte.p_v_default();
                        FileInfo lfi_datei = null;
                        string lstr_extension = null;
                        string lstr_params_trim = null;
                        string lstr_params_lower_case = null;
                        int li_count_01 = 0;
                        bool lb_back = false;
                        bool lb_params_ok = false;
                        bool lb_file_ok = false;
                        int li_pos = 0;
                        int li_count_03 = 0;
                        byte lby_case = 0;
                        byte lby_counter_01 = 0;
                        byte lby_counter_02 = 0;

                        lb_back = false;

                        lby_case = 1;
                        lby_counter_01 = 1;
                        // This loop only counts lby_counter_01 from 1 to 2 and tests nothing; the
                        // stop check after it alone decides whether the list is read.
                        while (lby_counter_01 == lby_case)
                        {
                            lby_counter_01++;
                        }
                        lby_counter_01 = 0;
                        if (cls_statics.p_eigenschaften.p_stop)lby_case = 0;

                        lby_counter_02 = 1;
                        for (; lby_counter_02 == lby_case; lby_counter_02++)
                        {
                            li_count_01 = 0; li_count_01 = pr_liste_args.Count;
                            
                            foreach (string lstr_item_01 in pr_liste_args)
                            {
                                // Each item passes through
                                // cls_texte.p_f_anfuehrungszeichen_anfang_u_ende_loeschen before
                                // any comparison, so the tests below see that result and not the
                                // stored piece.
                                lstr_params_trim = string.Empty; lstr_params_trim = cls_texte.p_f_anfuehrungszeichen_anfang_u_ende_loeschen(lstr_item_01);

                                // "?" is compared exactly. The first help request shows the help,
                                // sets p_beenden and leaves the loop, so later items, including
                                // any .xml path after it, are not read.
                                if (lstr_params_trim == "?")
                                {
                                    cls_meldungen.p_v_hilfe();
                                    cls_statics.p_eigenschaften.p_beenden = true;
                                    lb_back = true;
                                    break; 
                                }

                                lstr_params_lower_case = string.Empty; lstr_params_lower_case = lstr_params_trim.ToLower();

                                // Comparing the lowered text lets both "h" and "H" request help.
                                if(lstr_params_lower_case == "h")
                                {
                                    cls_meldungen.p_v_hilfe();
                                    cls_statics.p_eigenschaften.p_beenden = true;
                                    lb_back = true;
                                    break; 
                                }

                                // More than four characters are needed so that a name precedes the
                                // extension. "daten.XML" has length 9, so Substring(5) gives
                                // ".XML", which matches because the comparison ignores case;
                                // ".xml" alone has length 4 and is skipped.
                                if (lstr_params_trim.Length > 4)
                                {
                                    lstr_extension = string.Empty; lstr_extension = lstr_params_trim.Substring((lstr_params_trim.Length - 4));
                                    lfi_datei = null;
                                    lb_file_ok = false;

                                    if (string.Equals(lstr_extension, ".xml", StringComparison.OrdinalIgnoreCase))
                                    {
                                            // The FileInfo constructor can throw on a malformed
                                            // path; then lb_params_ok stays false, and both the
                                            // catch and the check below set p_stop.
                                            try
                                            {
                                                li_pos++;
                                                lb_params_ok = false;
                                                lfi_datei = new FileInfo(lstr_params_trim);
                                                lb_file_ok = lfi_datei.Exists;
                                                lb_params_ok = true;
                                            }
                                            catch (Exception ex)
                                            {
                                                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}",li_pos));
                                            }

                                        // li_count_03 counts the .xml items seen so far, so the
                                        // code reported here is 1 for the first one.
                                        li_count_03++; if (!lb_params_ok) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_count_03)); }
                                        if (cls_statics.p_eigenschaften.p_stop)break;

                                        // A path to a missing file is ignored without a message;
                                        // with several existing .xml items the last one wins,
                                        // since each overwrites p_xml_datei_aus_optionen.
                                        if (lb_file_ok)cls_statics.p_eigenschaften.p_xml_datei_aus_optionen = lstr_params_trim;
                                    }
                                }

                            }
                            // Leaving here before lb_back = true keeps the result already set:
                            // true after help, false after a stop.
                            if (cls_statics.p_eigenschaften.p_beenden)break;
                            if (cls_statics.p_eigenschaften.p_stop)break;

                            lb_back = true;
                        }
                        lby_counter_02 = 0;
                        return lb_back;
                    }

                    /// <summary>
                    /// Stricter variant: every non-empty piece, whatever its length, must appear in
                    /// l_liste_programm_optionen. Example with the list {"a", "debug"}: "/a/debug"
                    /// is accepted, while "/a/x" shows the warning for x and returns false. The
                    /// null checks and the stop codes (1, 2, then 3 for the first argument) work as
                    /// in the v2 form.
                    /// </summary>
                    internal bool p_f_initialisieren (List<string> l_liste_programm_optionen, string[] l_args)
                    {
                        cls_startwerte.p_v_default ();
                        string lstr_meldung = null;
                        string[] lsva_args_array_01 = null;
                        string[] lsva_args_array_item = null;
                        string lstr_item_trim_01 = null;
                        string lstr_wrong_item = null;
                        int li_count_01 = 0;
                        bool lb_back = false;
                        int li_pos = 0;
                        byte lby_case = 0;
                        byte lby_counter_01 = 0;
                        byte lby_counter_02 = 0;

                        lb_back = false;
                        lby_case = 1;
                        lby_counter_01 = 1;
                        for (; lby_counter_01 == lby_case; lby_counter_01 ++)
                        {
                            li_pos ++; if (l_liste_programm_optionen == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err (true, true, false, string.Format ("{0}", li_pos));}
                            if (cls_statics.p_eigenschaften.p_stop) break;

                            li_pos ++; if (l_args == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err (true, true, false, string.Format ("{0}", li_pos));}
                            if (cls_statics.p_eigenschaften.p_stop) break;
                        }
                        lby_counter_01 = 0;
                        if (cls_statics.p_eigenschaften.p_stop) lby_case = 0;

                        lby_counter_02 = 1;
                        for (; lby_counter_02 == lby_case; lby_counter_02 ++)
                        {
                            pr_liste_args = null; pr_liste_args = new List<string> ();

                            foreach (string lstr_item_01 in l_args)
                            {
                                lsva_args_array_01 = null; lsva_args_array_01 = lstr_item_01.Split (pr_trennzeichen);
                                li_count_01 = 0; li_count_01 = lsva_args_array_01.Length;

                                foreach (string lstr_item_02 in lsva_args_array_01)
                                {
                                    lsva_args_array_item = null; lsva_args_array_item = lstr_item_02.Split (pr_trennzeichen);
                                    li_count_01 = 0; li_count_01 = lsva_args_array_item.Length;

                                    if (li_count_01 > 1)
                                    {
                                        lstr_wrong_item = string.Empty; lstr_wrong_item = lstr_item_02;
                                        break;
                                    }

                                    lstr_item_trim_01 = string.Empty; lstr_item_trim_01 = lsva_args_array_item [0];
                                    lstr_item_trim_01 = lstr_item_trim_01.Trim ();
                                    if (string.IsNullOrEmpty (lstr_item_trim_01)) continue;

                                    // This check covers pieces of any length, so a file path given
                                    // as an argument counts as an unknown option here.
                                    if (! l_liste_programm_optionen.Contains (lstr_item_trim_01))
                                    {
                                        lstr_wrong_item = string.Empty; lstr_wrong_item = lstr_item_trim_01;
                                        break;
                                    }

                                    pr_liste_args.Add (lstr_item_trim_01);
                                }

                                if (!string.IsNullOrEmpty(lstr_wrong_item))
                                {
                                    lstr_meldung = string.Empty; lstr_meldung += "Unbekannte Option: "; lstr_meldung += lstr_wrong_item;
                                    cls_msgbox.p_f_frm_msgbox_warnung_ok(lstr_meldung, true, null, true);
                                }

                                li_pos ++; if (!string.IsNullOrEmpty (lstr_wrong_item)) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err (true, true, false, string.Format ("{0}", li_pos));}
                                if (cls_statics.p_eigenschaften.p_stop) break;

                            }
                            if (cls_statics.p_eigenschaften.p_stop) break;

                            lb_back = true;
                        }
                        lby_counter_02 = 0;
                        lsva_args_array_01 = null; lsva_args_array_item = null;
                        return lb_back;
                    }

                    /// <summary>
                    /// Handles only help. Unlike p_f_optionen_auswerten_v2 it leaves lb_back false
                    /// on help, so it returns false when "?" or "h" was given and true when the
                    /// list was read with neither a help request nor a stop.
                    /// </summary>
                    internal bool p_f_optionen_auswerten ()
                    {
                        cls_startwerte.p_v_default ();
                        int li_count_01 = 0;
                        string lstr_item_trim_01 = null;
                        bool lb_back = false;
                        byte lby_case = 0;
                        byte lby_counter_01 = 0;
                        byte lby_counter_02 = 0;

                        lb_back = false;

                        lby_case = 1;
                        lby_counter_01 = 1;
                        while (lby_counter_01 == lby_case)
                        {
                            lby_counter_01 ++;
                        }
                        lby_counter_01 = 0;
                        if (cls_statics.p_eigenschaften.p_stop) lby_case = 0;

                        lby_counter_02 = 1;
                        for (; lby_counter_02 == lby_case; lby_counter_02 ++)
                        {
                            // Throws NullReferenceException unless an initialising call has filled
                            // pr_liste_args first.
                            li_count_01 = 0; li_count_01 = pr_liste_args.Count;

                            foreach (string lstr_item_01 in pr_liste_args)
                            {
                                lstr_item_trim_01 = string.Empty; lstr_item_trim_01 = cls_texte.p_f_anfuehrungszeichen_anfang_u_ende_loeschen (lstr_item_01);

                                if (lstr_item_trim_01 == "?")
                                {
                                    cls_meldungen.p_v_hilfe();
                                    cls_statics.p_eigenschaften.p_beenden = true;
                                    break;
                                }

                                if (lstr_item_trim_01.ToLower () == "h")
                                {
                                    cls_meldungen.p_v_hilfe();
                                    cls_statics.p_eigenschaften.p_beenden = true;
                                    break;
                                }
                            }
                            // p_beenden is tested before lb_back is set, which makes a help
                            // request end the pass with false.
                            if (cls_statics.p_eigenschaften.p_beenden) break;
                            if (cls_statics.p_eigenschaften.p_stop) break;

                            lb_back = true;
                        }
                        lby_counter_02 = 0;
                        return lb_back;
                    }

                    /// <summary>
                    /// Exact, case-sensitive lookup in pr_liste_args: an option given in another
                    /// case, or stored still in quotes, is not found. A null or empty name returns
                    /// false without touching the list; any other name needs an initialising call
                    /// first.
                    /// </summary>
                    internal bool p_f_option_bool (string l_gesuchte_option)
                    {
                        if (string.IsNullOrEmpty (l_gesuchte_option)) return false;
                        else if (pr_liste_args.Contains (l_gesuchte_option)) return true;
                        else return false;
                    }

                #endregion --- question ---

            #endregion --- public ---

            #region --- internal ---
            #endregion --- internal ---

            #region --- private ---

                #region --- question ---
                #endregion --- question ---

                #region --- action ---
                #endregion --- action --- 

            #endregion --- private ---
        #endregion --- methods ---
    }
}

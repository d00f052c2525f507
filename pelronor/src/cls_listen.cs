/*
 * Builds the program's startup lookup data and the invoice form's node-name lists by calling
 * builder functions in a fixed order. Each result goes into the shared cls_statics.p_eigenschaften
 * or onto the passed form. Each sequence sits in a for loop that runs at most once. A null result
 * makes cls_stop.p_f_err run with the current step number, its result becomes the shared p_stop
 * flag, and the loop breaks. The return value says whether every step finished. Two dictionary
 * builders turn the current settings and page setup into key/value pairs, putting quotes around
 * folder and connection strings.
 */
namespace pelronor
{
    internal partial class cls_listen
    {
        /// <summary>
        /// Returns true only when all 18 builder steps return non-null and p_stop stays false after
        /// each one; otherwise false. On a failure the fields filled by earlier steps keep their
        /// new values and the failing field stays null. Fields of later steps are not touched, so
        /// they keep whatever they held before this call.
        /// </summary>
        internal static bool p_f_listen_erstellen_v2()
        {
            // Runs before the stop check below, so it executes even when p_stop is already set on
            // entry.
            cls_startwerte.p_v_default();

            System.Collections.Generic.List<string> l_liste_tabellen_spalten_namen = null;
            string l_txt = null;
            bool l_blnReturn = false;
            // Step counter, raised after every builder call. Its value at the moment of failure is
            // the only varying text passed to p_f_err: a null quantity-code dictionary reports
            // "18". The column-name check does not advance it, so the electronic address scheme
            // step is 7, not 8.
            int l_intAnzahlerSchritte = 0;
            byte intWhileCounter2 = 0;
            byte intWhileCounter1 = 0;
            byte intCounterForSchleife1 = 0;

            l_blnReturn = false;


            intWhileCounter2 = 1;

            intWhileCounter1 = 1;
            while (intWhileCounter1 == intWhileCounter2)
            { // while 2
                intWhileCounter1 = (byte)(intWhileCounter1 + 1);

            } // while 2 ende

            intWhileCounter1 = 0;

            // With p_stop already true on entry, intWhileCounter2 becomes 0 and the for loop below
            // never runs. The method then returns false without changing any shared field.
            if (cls_statics.p_eigenschaften.p_stop)
            { // if 2
                intWhileCounter2 = 0;
            } // if 2 ende


            intCounterForSchleife1 = 1;
            // Runs at most once. With intWhileCounter2 at 1, the counter starts at 1, the body
            // runs, and the counter becomes 2, which ends the loop. With intWhileCounter2 at 0,
            // the condition 1 == 0 fails at once. Each break jumps to the common exit; exceptions
            // from the builders are not caught here.
            for(;intCounterForSchleife1 == intWhileCounter2; intCounterForSchleife1++)
            { // for 1
                // erforderliche programmdateien einlesen

                cls_statics.p_eigenschaften.p_liste_erforderliche_programm_dateien = null;
                // The field is cleared first, so if the builder throws, the field is left
                // null rather than holding the previous list.
                cls_statics.p_eigenschaften.p_liste_erforderliche_programm_dateien = pr_f_liste_erstellen_erforderliche_programm_dateien_v2();
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (cls_statics.p_eigenschaften.p_liste_erforderliche_programm_dateien == null)
                { // if 1
                    // p_stop takes whatever p_f_err returns, so that call decides whether the run
                    // ends. This same pattern repeats after every step below, with only the step
                    // number changing.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                // Tested even when the result was not null, so a builder that sets p_stop itself
                // also ends the run at this point.
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende

                // eigenschaften dieses programms
                // ini 1 dateien einlesen
                cls_statics.p_eigenschaften.p_liste_ini_parameter = null;
                // A null list reports "2" and stops before the page-setup list is read.
                cls_statics.p_eigenschaften.p_liste_ini_parameter = pr_f_liste_erstellen_ini_parameter_v2();
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (cls_statics.p_eigenschaften.p_liste_ini_parameter == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende

                // ini 2 dateien einlesen
                cls_statics.p_eigenschaften.p_liste_ini_blatt_einstellungen_parameter = null;
                // The page-setup list. Same clear-then-assign pattern as the program file list.
                cls_statics.p_eigenschaften.p_liste_ini_blatt_einstellungen_parameter = pr_f_liste_erstellen_ini_blatt_einstellungen_parameter_v2();
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (cls_statics.p_eigenschaften.p_liste_ini_blatt_einstellungen_parameter == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende

                // aus liste dictionary bilden
                cls_statics.p_eigenschaften.p_dic_ini_parameter = null;
                // This runs after the two lists above and reads whatever values p_eigenschaften
                // holds at that point. The builder below always returns a new dictionary, so the
                // null check can only fire through an exception-free null, which it never returns.
                cls_statics.p_eigenschaften.p_dic_ini_parameter = p_f_dic_erstellen_ini_parameter_v2();
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (cls_statics.p_eigenschaften.p_dic_ini_parameter == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende

                cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter = null;
                // Page-setup dictionary. Built the same way as the settings dictionary and never
                // null.
                cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter = p_f_dic_erstellen_ini_blatt_einstellungen_parameter_v2();
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende

                // erst die tabellen einlesen
                cls_statics.p_eigenschaften.p_liste_aller_datenbank_tabellen = null;
                // It must come before the column-name check, which loops over this list.
                // Because a null list breaks here, the foreach below never sees null.
                cls_statics.p_eigenschaften.p_liste_aller_datenbank_tabellen = p_f_liste_erstellen_datenbank_tabellen();
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (cls_statics.p_eigenschaften.p_liste_aller_datenbank_tabellen == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende

                // überprüfung ob spaltennamen länger als x ist
                // bzw. ist die benennung der Spaltennamen richtig
                l_liste_tabellen_spalten_namen = null;
                // A fresh list for each run. One list is shared by all tables, so names from every
                // table end up in a single message.
                l_liste_tabellen_spalten_namen = new System.Collections.Generic.List<string>();

                // Every DataTable is handed to the same check together with the shared list.
                // Whatever the list holds afterwards is what gets reported.
                foreach (System.Data.DataTable l_dt_tabelle in cls_statics.p_eigenschaften.p_liste_aller_datenbank_tabellen)
                { // foreach 1
                    cls_fb_code.p_f_pruefung_lange_spaltennamen(l_liste_tabellen_spalten_namen, l_dt_tabelle);
                } // foreach 1 ende
                // This is only a warning. It neither sets p_stop nor advances the step counter,
                // and startup continues after the box is closed.
                if (l_liste_tabellen_spalten_namen.Count > 0)
                { // if 1
                    l_txt = string.Empty;
                    // Builds one header line plus one " - name" line per entry. Two names, A and
                    // B, give three lines, each ending in Environment.NewLine.
                    l_txt = l_txt + "Diese Spaltennamen sind zu lang:" + System.Environment.NewLine;
                    foreach (string l_txt_spaltenname in l_liste_tabellen_spalten_namen)
                    { // foreach 2
                        l_txt = l_txt + " - " + l_txt_spaltenname + System.Environment.NewLine;
                    } // foreach 2 ende
                    cls_msgbox.p_f_frm_msgbox_information_ok(l_txt, false, null, true);
                } // if 1 ende


                cls_statics.p_eigenschaften.p_dic_electronic_address_scheme_int_beschreibung = null;
                // From here on every lookup dictionary follows the same
                // null-check-and-break rule.
                cls_statics.p_eigenschaften.p_dic_electronic_address_scheme_int_beschreibung = pr_f_dic_erstellen_electronic_address_scheme_int_beschreibung();
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (cls_statics.p_eigenschaften.p_dic_electronic_address_scheme_int_beschreibung == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende

                cls_statics.p_eigenschaften.p_dic_invoice_type_name_eng_deu = null;
                cls_statics.p_eigenschaften.p_dic_invoice_type_name_eng_deu = pr_f_dic_erstellen_invoice_type_name_eng_deu();
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (cls_statics.p_eigenschaften.p_dic_invoice_type_name_eng_deu == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende

                cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift = null;
                cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift = pr_f_dic_erstellen_spalten_name_ueberschrift();
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende


                cls_statics.p_eigenschaften.p_dic_int_invoice_type = null;
                cls_statics.p_eigenschaften.p_dic_int_invoice_type = pr_f_dic_erstellen_int_invoice_type();
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (cls_statics.p_eigenschaften.p_dic_int_invoice_type == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende

                cls_statics.p_eigenschaften.p_dic_payment_means_type_codes_eng_deu = null;
                cls_statics.p_eigenschaften.p_dic_payment_means_type_codes_eng_deu = pr_f_dic_erstellen_payment_means_type_codes_eng_deu();
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (cls_statics.p_eigenschaften.p_dic_payment_means_type_codes_eng_deu == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende

                cls_statics.p_eigenschaften.p_dic_int_payment_means_type_code = null;
                cls_statics.p_eigenschaften.p_dic_int_payment_means_type_code = pr_f_dic_erstellen_int_payment_means_type_code();
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (cls_statics.p_eigenschaften.p_dic_int_payment_means_type_code == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende

                cls_statics.p_eigenschaften.p_dic_eng_deu = null;
                cls_statics.p_eigenschaften.p_dic_eng_deu = pr_f_dic_erstellen_eng_deu();
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (cls_statics.p_eigenschaften.p_dic_eng_deu == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende


                // speicher formate
                cls_statics.p_eigenschaften.p_dic_e_rechnung_speichern_format = null;
                cls_statics.p_eigenschaften.p_dic_e_rechnung_speichern_format = pr_f_dic_erstellen_e_rechnung_speichern_format();
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (cls_statics.p_eigenschaften.p_dic_e_rechnung_speichern_format == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende

                // Mapping Liste zwischen Xrechnung Datei und ZGF (auch zugferd  datei)
                cls_statics.p_eigenschaften.p_liste_xrech_zgf_mapping = null;
                // Its result is the input of the mapping table below, so these two must stay in
                // this order.
                cls_statics.p_eigenschaften.p_liste_xrech_zgf_mapping = pr_f_liste_erstellen_xrech_zgf_mapping();
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (cls_statics.p_eigenschaften.p_liste_xrech_zgf_mapping == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende

                cls_statics.p_eigenschaften.p_dt_xrech_zgf_mapping = null;
                // If the mapping list had been null, the loop would already have ended, so the
                // argument here is never null.
                cls_statics.p_eigenschaften.p_dt_xrech_zgf_mapping = pr_f_dt_erstellen_xrech_zgf_mapping(cls_statics.p_eigenschaften.p_liste_xrech_zgf_mapping);
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (cls_statics.p_eigenschaften.p_dt_xrech_zgf_mapping == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende


                // Identifier
                cls_statics.p_eigenschaften.p_liste_identifier = null;
                cls_statics.p_eigenschaften.p_liste_identifier = pr_f_liste_erstellen_identifier();
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (cls_statics.p_eigenschaften.p_liste_identifier == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende

                cls_statics.p_eigenschaften.p_dic_quantity_codes = null;
                // The last one. A null result reports "18".
                cls_statics.p_eigenschaften.p_dic_quantity_codes = pr_f_dic_erstellen_quantity_codes();
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (cls_statics.p_eigenschaften.p_dic_quantity_codes == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende


                // Reached only when no break happened, which makes true mean that all 18 steps
                // succeeded.
                l_blnReturn = true;

            } // for 1 ende

            intCounterForSchleife1 = 0;

            l_liste_tabellen_spalten_namen = null;
            return l_blnReturn;
        }

        /// <summary>
        /// Returns the output table list, or null when l_rechnung_02 is null, when building the
        /// list returns null, or when p_stop ends the run. Steps are numbered 1 for the argument
        /// check and 2 for the list.
        /// </summary>
        internal static cls_liste_cls_tabellen p_f_liste_erstellen_ausgabetabellen_cls_tabellen_rechnung_02(cls_rechnung l_rechnung_02)
        {
            cls_startwerte.p_v_default();

            cls_liste_cls_tabellen l_liste_cls_tabellen_return = null;
            int l_intAnzahlerSchritte = 0;
            byte intCounterForSchleife2 = 0;
            byte intCounterForSchleife1 = 0;
            byte intCounterForSchleife0 = 0;

            l_liste_cls_tabellen_return = null;

            intCounterForSchleife2 = 1;

            intCounterForSchleife1 = 1;
            // First run-once loop. Its condition does not depend on p_stop, so the null check of
            // the invoice runs even if p_stop was already set on entry. A null invoice reports
            // "1".
            for (; intCounterForSchleife1 == intCounterForSchleife2;intCounterForSchleife1++)
            { // for 1
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (l_rechnung_02 == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende
            } // for 1 ende

            intCounterForSchleife1 = 0;

            // A stop flag from step 1, or one already set before the call, sets
            // intCounterForSchleife2 to 0. That skips the list-building loop, and null is
            // returned.
            if (cls_statics.p_eigenschaften.p_stop)
            { // if 2
                intCounterForSchleife2 = 0;
            } // if 2 ende

            intCounterForSchleife0 = 1;
            // Second run-once loop. It runs only when intCounterForSchleife2 is still 1.
            for(;intCounterForSchleife0 == intCounterForSchleife2;intCounterForSchleife0++) 
            { // for 0
                l_liste_cls_tabellen_return = null;
                // The list is built without arguments, and a null result reports "2".
                l_liste_cls_tabellen_return = pr_f_liste_ausgabetabellen_erstellen_liste_cls_tabellen();
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (l_liste_cls_tabellen_return == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende

            } // for 0 ende

            intCounterForSchleife0 = 0;

            // Null unless step 2 ran and returned a list; the variable was set to null at the
            // start and before the call.
            return l_liste_cls_tabellen_return;
        }



        /// <summary>
        /// Stores 15 lists on the passed form and returns true only when all of them are non-null
        /// and p_stop stays false. On failure, the lists set before the failing step stay on the
        /// form, the failing one is null, and later ones keep their earlier values.
        /// </summary>
        internal static bool p_f_listen_erstellen_frm_rechnung_erstellen_03(frm_rechnung_erstellen l_frm_rechnung_erstellen_03)
        {
            cls_startwerte.p_v_default();

            bool l_boo_return = false;
            int l_intAnzahlerSchritte = 0;
            byte intCounterForSchleife2 = 0;
            byte intCounterForSchleife1 = 0;
            byte intCounterForSchleife0 = 0;

            l_boo_return = false;

            intCounterForSchleife2 = 1;

            intCounterForSchleife1 = 1;
            // The null check of the form must come before any property assignment below,
            // because writing to a null form would throw a NullReferenceException.
            for (; intCounterForSchleife1 == intCounterForSchleife2; intCounterForSchleife1++)
            {
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (l_frm_rechnung_erstellen_03 == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende
            } // for 1 ende

            intCounterForSchleife1 = 0;

            // A null form, or a p_stop already set, turns the second loop off, and the method
            // returns false without touching the form.
            if (cls_statics.p_eigenschaften.p_stop)
            { // if 2
                intCounterForSchleife2 = 0;
            } // if 2 ende

            intCounterForSchleife0 = 1;
            // Run-once loop holding steps 2 to 16; each break leaves with l_boo_return still
            // false.
            for (; intCounterForSchleife0 == intCounterForSchleife2; intCounterForSchleife0++)
            { // for 0


                // The list is written straight onto the form, so the form itself carries
                // the partial state when a later step fails.
                l_frm_rechnung_erstellen_03.p_liste_pflicht_baugruppen = null;
                l_frm_rechnung_erstellen_03.p_liste_pflicht_baugruppen = pr_f_liste_erstellen_frm_rechnung_erstellen_03_pflicht_baugruppen();
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (l_frm_rechnung_erstellen_03.p_liste_pflicht_baugruppen == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende

                l_frm_rechnung_erstellen_03.p_liste_pflicht_nodes_zusaetzlich = null;
                l_frm_rechnung_erstellen_03.p_liste_pflicht_nodes_zusaetzlich = pr_f_liste_erstellen_frm_rechnung_erstellen_03_pflicht_nodes_zusaetzlich();
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (l_frm_rechnung_erstellen_03.p_liste_pflicht_nodes_zusaetzlich == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende


                l_frm_rechnung_erstellen_03.p_liste_node_namen_root = null;
                // Root node names.
                l_frm_rechnung_erstellen_03.p_liste_node_namen_root = pr_f_liste_erstellen_frm_rechnung_erstellen_03_tn_tp_tag_namen_root();
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (l_frm_rechnung_erstellen_03.p_liste_node_namen_root == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende

                l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_00_INVOICE = null;
                // The node lists that follow go one group after another, each with its own
                // number in the stop report.
                l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_00_INVOICE = pr_f_liste_erstellen_frm_rechnung_erstellen_03_tn_tp_tag_namen_BG_00_INVOICE();
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_00_INVOICE == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende

                l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_04_SELLER = null;
                l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_04_SELLER = pr_f_liste_erstellen_frm_rechnung_erstellen_03_tn_tp_tag_namen_BG_04_SELLER();
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_04_SELLER == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende

                l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_06_CONTACT = null;
                l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_06_CONTACT = pr_f_liste_erstellen_frm_rechnung_erstellen_03_tn_tp_tag_namen_BG_06_CONTACT();
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_06_CONTACT == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende

                l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_07_BUYER = null;
                l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_07_BUYER = pr_f_liste_erstellen_frm_rechnung_erstellen_03_tn_tp_tag_namen_BG_07_BUYER();
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_07_BUYER == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende

                l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_09_CONTACT = null;
                l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_09_CONTACT = pr_f_liste_erstellen_frm_rechnung_erstellen_03_tn_tp_tag_namen_BG_09_CONTACT();
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_09_CONTACT == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende

                l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_10_PAYEE = null;
                l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_10_PAYEE = pr_f_liste_erstellen_frm_rechnung_erstellen_03_tn_tp_tag_namen_BG_10_PAYEE();
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_10_PAYEE == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende

                l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY = null;
                l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY = pr_f_liste_erstellen_frm_rechnung_erstellen_03_tn_tp_tag_namen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY();
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende

                l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY_spez = null;
                // The _spez variant of the group above, filled by its own builder.
                l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY_spez = pr_f_liste_erstellen_frm_rechnung_erstellen_03_tn_tp_tag_namen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY_spez();
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY_spez == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende

                l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_13_DELIVERY_INFORMATION = null;
                l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_13_DELIVERY_INFORMATION = pr_f_liste_erstellen_frm_rechnung_erstellen_03_tn_tp_tag_namen_BG_13_DELIVERY_INFORMATION();
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_13_DELIVERY_INFORMATION == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende

                l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_13_DELIVERY_INFORMATION_spez = null;
                // The _spez variant of the group above.
                l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_13_DELIVERY_INFORMATION_spez = pr_f_liste_erstellen_frm_rechnung_erstellen_03_tn_tp_tag_namen_BG_13_DELIVERY_INFORMATION_spez();
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_13_DELIVERY_INFORMATION_spez == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende

                l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_16_PAYMENT_INSTRUCTION = null;
                l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_16_PAYMENT_INSTRUCTION = pr_f_liste_erstellen_frm_rechnung_erstellen_03_tn_tp_tag_namen_BG_16_PAYMENT_INSTRUCTION();
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_16_PAYMENT_INSTRUCTION == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende

                l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_22_DOCUMENT_TOTALS = null;
                // The last list. A null result reports "16".
                l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_22_DOCUMENT_TOTALS = pr_f_liste_erstellen_frm_rechnung_erstellen_03_tn_tp_tag_namen_BG_22_DOCUMENT_TOTALS();
                l_intAnzahlerSchritte = l_intAnzahlerSchritte + 1;
                if (l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_22_DOCUMENT_TOTALS == null)
                { // if 1
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_intAnzahlerSchritte));
                } // if 1 ende
                if (cls_statics.p_eigenschaften.p_stop)
                { // if 1
                    break;
                } // if 1 ende






                // Reached only after all 15 lists were assigned without a break.
                l_boo_return = true;
            } // for 0 ende

            intCounterForSchleife0 = 0;

            return l_boo_return;
        }




        /// <summary>
        /// Turns the current settings in p_eigenschaften and cls_statics into a key/value
        /// dictionary and always returns a new instance, never null. Every key is added exactly
        /// once. Because Dictionary.Add throws on a duplicate key, adding one twice would end the
        /// call with an exception.
        /// </summary>
        internal static System.Collections.Generic.Dictionary<string, object> p_f_dic_erstellen_ini_parameter_v2()
        {
            System.Collections.Generic.Dictionary<string, object> l_dic_return = null;

            l_dic_return = null;
            l_dic_return = new System.Collections.Generic.Dictionary<string, object>();
            // String settings are wrapped in double quotes by concatenation. C:\Daten becomes
            // "C:\Daten" with the quotes as part of the value. A null setting still gives a
            // two-character string of just the quotes, because C# concatenation treats null as
            // empty.
            l_dic_return.Add("StandardDrucker", "\"" + cls_statics.p_eigenschaften.p_ini_standard_drucker + "\"");
            // p_fb_db_verbindung must not be null here and below; reading its members on a null
            // reference would throw before the dictionary is returned.
            l_dic_return.Add("ServerTyp", "\"" + cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_server_typ + "\"");
            l_dic_return.Add("DataSource", "\"" + cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_data_source + "\"");

            // Exactly one of the two branches adds DatenbankOrdner: the folder setting when no
            // database alias is used, the alias otherwise. Adding the key in both places would
            // throw on the duplicate.
            if (!cls_statics.p_eigenschaften.p_fb_db_verbindung.p_ist_datenbank_alias)
            { // if 1
                l_dic_return.Add("DatenbankOrdner", "\"" + cls_statics.p_eigenschaften.p_ini_datenbank_ordner + "\"");
            } // if 1 ende
            else
            { // if 1
                l_dic_return.Add("DatenbankOrdner", "\"" + cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_datenbank_alias + "\"");
            } // if 1 ende

            // Both backup and archive folders are quoted the same way as the database folder.
            l_dic_return.Add("DatenbankBackupOrdner", "\"" + cls_statics.p_eigenschaften.p_ini_datenbank_backup_ordner + "\"");
            l_dic_return.Add("ArchivOrdner", "\"" + cls_statics.p_eigenschaften.p_ini_archiv_ordner + "\"");
            l_dic_return.Add("ArchivBackupOrdner", "\"" + cls_statics.p_eigenschaften.p_ini_archiv_backup_ordner + "\"");
            // Form size values are stored as the objects they are, without quotes.
            l_dic_return.Add("FormRechnungBreite", cls_statics.p_eigenschaften.p_ini_frm_rechnung_breite);
            l_dic_return.Add("FormRechnungHoehe", cls_statics.p_eigenschaften.p_ini_frm_rechnung_hoehe);
            // Unlike the folder entries above, the PDF and CSV output paths are stored without
            // added quotes.
            l_dic_return.Add("PDFAusgabePfad", cls_statics.p_eigenschaften.p_ini_pdf_ausgabe_pfad);
            l_dic_return.Add("CSVAusgabePfad", cls_statics.p_eigenschaften.p_ini_csv_ausgabe_pfad);
            // The font colour is stored as a signed 32-bit ARGB integer. Opaque black, 0xFF000000,
            // is stored as -16777216.
            l_dic_return.Add("Schriftfarbe", cls_statics.p_schrift_farbe.ToArgb());
            // Only the font names are kept, not size or style. A null font object would throw
            // here.
            l_dic_return.Add("SchriftTextName", cls_statics.p_schrift_text.Name);
            l_dic_return.Add("SchriftZahlenName", cls_statics.p_schrift_zahlen.Name);
            // The save-format setting is cast to Int32, so the stored value is its underlying
            // number: a value of 2 is stored as 2, not as its name.
            l_dic_return.Add("ERechnungSpeichernFormat", (System.Int32)cls_statics.p_eigenschaften.p_ini_e_rechnung_speichern_format);

            // Since this is always a new dictionary, the null check in p_f_listen_erstellen_v2
            // never fails for this step.
            return l_dic_return;
        }

        /// <summary>
        /// Collects the page-setup settings into a new key/value dictionary and never returns null.
        /// As in the settings dictionary, each key is added once, and none of these values is
        /// quoted.
        /// </summary>
        internal static System.Collections.Generic.Dictionary<string, object> p_f_dic_erstellen_ini_blatt_einstellungen_parameter_v2()
        {
            System.Collections.Generic.Dictionary<string, object> l_dic_return = null;

            l_dic_return = null;
            l_dic_return = new System.Collections.Generic.Dictionary<string, object>();
            // Format and orientation are stored as they are held in p_eigenschaften, with no
            // conversion.
            l_dic_return.Add("BlattFormat", cls_statics.p_eigenschaften.p_ini_blatt_format);
            l_dic_return.Add("BlattAusrichtung", cls_statics.p_eigenschaften.p_ini_blatt_ausrichtung);
            // Width and height are taken from the _mm properties, so the stored values are in
            // whatever unit those properties hold, unchanged.
            l_dic_return.Add("BlattBreite", cls_statics.p_eigenschaften.p_ini_blatt_breite_mm);
            l_dic_return.Add("BlattHoehe", cls_statics.p_eigenschaften.p_ini_blatt_hoehe_mm);
            // The four margins are read from their _mm properties in the order top, bottom, left,
            // right and stored without rounding or checks.
            l_dic_return.Add("SeitenrandOben", cls_statics.p_eigenschaften.p_ini_seitenrand_oben_mm);
            l_dic_return.Add("SeitenrandUnten", cls_statics.p_eigenschaften.p_ini_seitenrand_unten_mm);
            l_dic_return.Add("SeitenrandLinks", cls_statics.p_eigenschaften.p_ini_seitenrand_links_mm);
            l_dic_return.Add("SeitenrandRechts", cls_statics.p_eigenschaften.p_ini_seitenrand_rechts_mm);


            // Always returns a fresh dictionary; each call builds its own instance rather than
            // sharing one.
            return l_dic_return;
        }







    }
}

/*
 * Builds the top-level menu entries and their drop-down items for the invoice window, the
 * invoice-creation window and the main operating window. Each builder creates its items through
 * p_f_tsmi_erstellen, which sets name, caption and the caller's tag object, and wires a Click
 * handler from cls_menue_events_ml when one is given. Which entries appear depends on module and
 * ini flags in cls_statics.p_eigenschaften, read at build time, so a changed flag shows only after
 * the menu is built again. Each builder ignores the item passed in and returns a new one. Any
 * exception goes to cls_try.p_f_err, and its result is stored in p_stop.
 */
using System;
using System.Windows.Forms;

namespace pelronor
{
    /// <summary>
    /// All members are static and the class holds no fields. Each call works only from its
    /// arguments and the settings in cls_statics.p_eigenschaften, so any form can call it without
    /// creating an instance.
    /// </summary>
    class cls_menue_tsmi_erstellen
    {
        #region zentrale Funktion zum Erstellen der Toolstripmenuitems

        /// <summary>
        /// Central factory used by every builder below. It returns a new text-only menu item with
        /// the given Name, Text and Tag. The tag object is stored as given, so all items of one
        /// menu share the same Tag reference. Names are not checked for uniqueness, and several
        /// builders produce the same name, for example "mnu_datei" or "mnu_schliessen".
        /// </summary>
        internal static ToolStripMenuItem p_f_tsmi_erstellen(
                object l_objekt_fuer_tag,
                string l_tsmi_name,
                string l_tsmi_text,
                System.EventHandler l_click_event)
        {
            // Called first in this and every other method of the class, before any item is
            // created.
            cls_startwerte.p_v_default();

            ToolStripMenuItem l_tsmi = null;
            l_tsmi = null;
            l_tsmi = new ToolStripMenuItem();
            // Every item starts out text-only. A builder that wants an icon must switch
            // DisplayStyle itself, as p_f_ml_erstellen_dateien does when the table has rows.
            l_tsmi.DisplayStyle = ToolStripItemDisplayStyle.Text;

            l_tsmi.Name = l_tsmi_name;
            l_tsmi.Text = l_tsmi_text;
            l_tsmi.Tag = l_objekt_fuer_tag;

            // Only a non-null handler is subscribed. Header items built with null therefore have
            // no Click handler of their own; their children carry the actions.
            if (l_click_event != null)
            {
                l_tsmi.Click += l_click_event;
            }
            return l_tsmi;
        }

        #endregion zentrale Funktion zum Erstellen der Toolstripmenuitems


        #region Menü Teile für frm_rechnung

        #region ml_erstellen_datei

        /// <summary>
        /// Builds the "Datei/Rechnung" menu of the invoice window. From top to bottom:
        /// "Archivieren" plus a separator when archiving or filling from the database is active,
        /// then the save entry chosen by the configured XML format, a separator and "Schliessen".
        /// The incoming item argument is replaced at once and never read, so the caller must use
        /// the return value; the caller's own variable is unchanged because the reference is passed
        /// by value.
        /// </summary>
        internal static ToolStripMenuItem p_f_ml_erstellen_datei(ToolStripMenuItem l_tsmi_ml_datei, object l_objekt_fuer_tag)
        {
            cls_startwerte.p_v_default();

            ToolStripMenuItem l_tsmi = null;
            ToolStripMenuItem l_tsmi_zusatz_ebene = null;

            // Progress marker handed to the error handler as text. It is raised once, to 1, before
            // any work, so every error reported from this method carries "1".
            int l_erinnerung = 0;

            try
            {
                l_erinnerung++;
                l_tsmi_ml_datei = null;
                l_tsmi_ml_datei = p_f_tsmi_erstellen(
                        l_objekt_fuer_tag,
                        "mnu_datei",
                        "Datei/Rechnung",
                        null);

                // The archive entry appears when either flag is true. For example, with archiving
                // off but database filling on, it is still shown here.
                if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_archivieren == true
                        || cls_statics.p_eigenschaften.p_modul_ist_aktiv_rechnung_aus_db_befuellen == true)
                {
                    l_tsmi = null;
                    l_tsmi = p_f_tsmi_erstellen(
                            l_objekt_fuer_tag,
                            "mnu_archivieren",
                            "Archivieren",
                            cls_menue_events_ml.p_v_ml_archivieren);
                    l_tsmi.ToolTipText = "Archiviert die E-Rechnung.";
                    l_tsmi_ml_datei.DropDownItems.Add(l_tsmi);
                }

                // Uses the same condition as the block above, so this separator appears exactly
                // when the archive entry does, and the menu never starts with a separator.
                if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_archivieren == true
                        || cls_statics.p_eigenschaften.p_modul_ist_aktiv_rechnung_aus_db_befuellen == true)
                {
                    l_tsmi_ml_datei.DropDownItems.Add(new ToolStripSeparator());
                }

                // With the "Individuell" format the user picks the format for each save. A
                // "Rechnung speichern" entry gets a submenu with one item for XRechnung and one
                // for ZUGFeRD. The parent item also has its own handler, besides the two children.
                if (cls_statics.p_eigenschaften.p_ini_e_rechnung_speichern_format == pc_enum.xml_speichern_format.Individuell)
                {
                    l_tsmi = null;
                    l_tsmi = p_f_tsmi_erstellen(
                            l_objekt_fuer_tag,
                            "mnu_rechnung_speichern",
                            "Rechnung speichern",
                            cls_menue_events_ml.p_v_ml_frm_rechnung_erstellen_speichern);
                    l_tsmi_ml_datei.DropDownItems.Add(l_tsmi);

                    l_tsmi_zusatz_ebene = null;
                    l_tsmi_zusatz_ebene = p_f_tsmi_erstellen(
                            l_objekt_fuer_tag,
                            "mnu_rechnung_speichern_xrechnung",
                            "Format XRechnung ...",
                            cls_menue_events_ml.p_v_ml_frm_rechnung_erstellen_speichern_xrechnung);
                    l_tsmi_zusatz_ebene.ToolTipText = "Speichert die E-Rechnung im \"XRechnung\" Format als *.xml Datei.";
                    // The format items are added below l_tsmi, not below the header, which gives a
                    // second menu level. l_tsmi must still point at the save entry here, so it
                    // must not be reassigned between its creation and these two Add calls.
                    l_tsmi.DropDownItems.Add(l_tsmi_zusatz_ebene);

                    l_tsmi_zusatz_ebene = null;
                    l_tsmi_zusatz_ebene = p_f_tsmi_erstellen(
                            l_objekt_fuer_tag,
                            "mnu_rechnung_speichern_zugferd",
                            "Format ZUGFeRD ...",
                            cls_menue_events_ml.p_v_ml_frm_rechnung_erstellen_speichern_zugferd);
                    l_tsmi_zusatz_ebene.ToolTipText = "Speichert die E-Rechnung im \"ZUGFeRD\" Format als *.xml Datei.";
                    l_tsmi.DropDownItems.Add(l_tsmi_zusatz_ebene);
                }
                else
                {
                    // Fixed-format case: a single "Rechnung speichern unter ..." entry whose
                    // tooltip names the configured format.
                    l_tsmi = null;
                    l_tsmi = p_f_tsmi_erstellen(
                            l_objekt_fuer_tag,
                            "mnu_rechnung_speichern_unter",
                            "Rechnung speichern unter ...",
                            cls_menue_events_ml.p_v_ml_frm_rechnung_erstellen_speichern_unter);
                    // Only XRechnung and ZUGFeRD get a tooltip. Any other value that is not
                    // Individuell leaves ToolTipText unset on this entry.
                    if(cls_statics.p_eigenschaften.p_ini_e_rechnung_speichern_format == pc_enum.xml_speichern_format.XRechnung)
                    {
                        l_tsmi.ToolTipText = "Speichert die E-Rechnung im \"XRechnung\" Format als *.xml Datei.";
                    }
                    else if (cls_statics.p_eigenschaften.p_ini_e_rechnung_speichern_format == pc_enum.xml_speichern_format.ZUGFeRD)
                    {
                        l_tsmi.ToolTipText = "Speichert die E-Rechnung im \"ZUGFeRD\" Format als *.xml Datei.";
                    }
                    l_tsmi_ml_datei.DropDownItems.Add(l_tsmi);
                }

                // This separator and "Schliessen" are added whatever the flags, so the menu ends
                // with them unless an exception occurs first.
                l_tsmi_ml_datei.DropDownItems.Add(new ToolStripSeparator());

                l_tsmi = null;
                l_tsmi = p_f_tsmi_erstellen(
                        l_objekt_fuer_tag,
                        "mnu_schliessen",
                        "Schliessen",
                        cls_menue_events_ml.p_v_ml_frm_rechnung_erstellen_datei_beenden);
                l_tsmi.ToolTipText = "Schliesst dieses Fenster.";
                l_tsmi_ml_datei.DropDownItems.Add(l_tsmi);
            }
            catch (System.Exception ex)
            {
                // On any exception the remaining items are skipped and the error is reported. The
                // method still returns normally: the caller gets the header with the items added
                // so far, or null if the header itself failed to build.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                        ex,
                        false,
                        true,
                        false,
                        (l_erinnerung).ToString());
            }
            // Clearing the locals only drops these references; items already added stay in the
            // header's DropDownItems.
            l_tsmi = null;
            l_tsmi_zusatz_ebene = null;

            return l_tsmi_ml_datei;
        }

        #endregion ml_erstellen_datei

        #region ml_erstellen_hilfe

        /// <summary>
        /// Builds the invoice window's "Hilfe" menu with a single "Dokumentation ..." entry. The
        /// main window's version, p_f_ml_erstellen_hilfe_frm_bedienung, adds "Info" and the update
        /// check around the same entry.
        /// </summary>
        internal static ToolStripMenuItem p_f_ml_erstellen_hilfe(ToolStripMenuItem l_tsmi_ml_hilfe, object l_objekt_fuer_tag)
        {
            cls_startwerte.p_v_default();

            ToolStripMenuItem l_tsmi = null;

            int l_erinnerung = 0;

            try
            {
                l_erinnerung++;
                l_tsmi_ml_hilfe = null;
                l_tsmi_ml_hilfe = p_f_tsmi_erstellen(
                        l_objekt_fuer_tag,
                        "mnu_hilfe",
                        "Hilfe",
                        null);

                l_tsmi = null;
                l_tsmi = p_f_tsmi_erstellen(
                        l_objekt_fuer_tag,
                        "mnu_doku",
                        "Dokumentation ...",
                        cls_menue_events_ml.p_v_ml_hilfe_doku);
                l_tsmi.ToolTipText = "Öffnet die Dokumentation ...";
                l_tsmi_ml_hilfe.DropDownItems.Add(l_tsmi);
            }
            catch (System.Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                        ex,
                        false,
                        true,
                        false,
                        (l_erinnerung).ToString());
            }
            l_tsmi = null;

            return l_tsmi_ml_hilfe;
        }

        #endregion ml_erstellen_hilfe

        #region ml_erstellen_rechnung

        /// <summary>
        /// Builds the invoice window's "Rechnung" menu. With the print/csv/pdf module active the
        /// order is: preview, print, pdf, pdf to a chosen path, csv, csv to a chosen path, then
        /// "Archivieren" if archiving is active, a separator and "Schliessen". With the module off,
        /// only print, the optional archive entry, the separator and close remain.
        /// </summary>
        internal static ToolStripMenuItem p_f_ml_erstellen_rechnung(ToolStripMenuItem l_tsmi_ml_rechnung, object l_objekt_fuer_tag)
        {
            cls_startwerte.p_v_default();

            ToolStripMenuItem l_tsmi = null;

            int l_erinnerung = 0;

            try
            {
                l_erinnerung++;
                l_tsmi_ml_rechnung = null;
                l_tsmi_ml_rechnung = p_f_tsmi_erstellen(
                        l_objekt_fuer_tag,
                        "mnu_rechnung",
                        "Rechnung",
                        null);

                // The same module flag is tested in five separate blocks. Changing which entries
                // it controls means editing each block, and the print entry sits between them
                // without a test.
                if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_drucken_und_csv_und_pdf_erstellen == true)
                {
                    l_tsmi = null;
                    l_tsmi = p_f_tsmi_erstellen(
                            l_objekt_fuer_tag,
                            "mnu_druck_vorschau",
                            "Druckvorschau",
                            cls_menue_events_ml.p_v_ml_druck_vorschau);
                    l_tsmi.ToolTipText = "Erstellt die Druckvorschau und blendet\r\nzusätzliche Funktion ein.";
                    l_tsmi_ml_rechnung.DropDownItems.Add(l_tsmi);
                }

                l_tsmi = null;
                // The print entry is added whatever the print/csv/pdf module flag says, unlike the
                // preview, pdf and csv entries.
                l_tsmi = p_f_tsmi_erstellen(
                        l_objekt_fuer_tag,
                        "mnu_drucken",
                        "Drucken ...",
                        cls_menue_events_ml.p_v_ml_drucken_auswahl);
                l_tsmi.ToolTipText = "Öffnet die Drucker Auswahl und\r\ndruckt auf dem gewählten Drucker aus.";
                l_tsmi_ml_rechnung.DropDownItems.Add(l_tsmi);
                // The entry starts disabled. Setting Enabled after Add still takes effect, because
                // the collection holds the same object. Nothing in this class enables it again.
                l_tsmi.Enabled = false;


                if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_drucken_und_csv_und_pdf_erstellen == true)
                {
                    l_tsmi = null;
                    l_tsmi = p_f_tsmi_erstellen(
                            l_objekt_fuer_tag,
                            "mnu_pdf_erstellen",
                            "pdf erstellen",
                            cls_menue_events_ml.p_v_ml_pdf_erstellen);
                    l_tsmi.ToolTipText = "Erstellt eine *.pdf Datei in dem Verzeichnis, dass in den Optionen angegeben ist.";
                    l_tsmi_ml_rechnung.DropDownItems.Add(l_tsmi);
                }

                if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_drucken_und_csv_und_pdf_erstellen == true)
                {
                    l_tsmi = null;
                    l_tsmi = p_f_tsmi_erstellen(
                            l_objekt_fuer_tag,
                            "mnu_pdf_erstellen_unter",
                            "pdf erstellen unter ...",
                            cls_menue_events_ml.p_v_ml_pdf_speichern_unter);
                    l_tsmi.ToolTipText = "Erstellt eine *.pdf Datei in einem beliebigen Verzeichnis unter einem beliebigen Namen.";
                    l_tsmi_ml_rechnung.DropDownItems.Add(l_tsmi);
                }

                if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_drucken_und_csv_und_pdf_erstellen == true)
                {
                    l_tsmi = null;
                    l_tsmi = p_f_tsmi_erstellen(
                            l_objekt_fuer_tag,
                            "mnu_csv_erstellen",
                            "csv erstellen",
                            cls_menue_events_ml.p_v_ml_csv_erstellen);
                    l_tsmi.ToolTipText = "Erstellt eine *.csv Datei in dem Verzeichnis, dass in den Optionen angegeben ist.";
                    l_tsmi_ml_rechnung.DropDownItems.Add(l_tsmi);
                }

                if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_drucken_und_csv_und_pdf_erstellen == true)
                {
                    l_tsmi = null;
                    l_tsmi = p_f_tsmi_erstellen(
                            l_objekt_fuer_tag,
                            "mnu_csv_erstellen_unter",
                            "csv erstellen unter ...",
                            cls_menue_events_ml.p_v_ml_csv_speichern_unter);
                    l_tsmi.ToolTipText = "Erstellt eine *.csv Datei in einem beliebigen Verzeichnis unter einem beliebigen Namen.";
                    l_tsmi_ml_rechnung.DropDownItems.Add(l_tsmi);
                }

                // Unlike the "Datei/Rechnung" menu, this archive entry depends only on the
                // archiving flag; database filling alone does not show it here. With archiving on
                // and both menus built, the "Archivieren" action appears in both.
                if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_archivieren == true)
                {
                    l_tsmi = null;
                    l_tsmi = p_f_tsmi_erstellen(
                            l_objekt_fuer_tag,
                            "mnu_archivieren",
                            "Archivieren",
                            cls_menue_events_ml.p_v_ml_archivieren);
                    l_tsmi.ToolTipText = "Archiviert die E-Rechnung.";
                    l_tsmi_ml_rechnung.DropDownItems.Add(l_tsmi);
                }

                l_tsmi_ml_rechnung.DropDownItems.Add(new ToolStripSeparator());

                l_tsmi = null;
                l_tsmi = p_f_tsmi_erstellen(
                        l_objekt_fuer_tag,
                        "mnu_schliessen",
                        "Schliessen",
                        cls_menue_events_ml.p_v_ml_schliessen);
                l_tsmi.ToolTipText = "Schliesst das Fenster.";
                l_tsmi_ml_rechnung.DropDownItems.Add(l_tsmi);
            }
            catch (System.Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                        ex,
                        false,
                        true,
                        false,
                        (l_erinnerung).ToString());
            }
            l_tsmi = null;

            return l_tsmi_ml_rechnung;
        }

        #endregion ml_erstellen_rechnung

        #region ml_erstellen_dateien

        /// <summary>
        /// Builds "Enthaltene Dateien" as a stand-alone item with no submenu, and it carries the
        /// click handler itself. It starts disabled and text-only. It becomes enabled, with an
        /// icon, only when the tag is a frm_rechnung whose p_dt_enthaltene_dateien table has at
        /// least one row.
        /// </summary>
        internal static ToolStripMenuItem p_f_ml_erstellen_dateien(ToolStripMenuItem l_tsmi_ml_dateien, object l_objekt_fuer_tag)
        {
            cls_startwerte.p_v_default();

            frm_rechnung l_frm_rechnung_aktuell_02 = null;

            int l_erinnerung = 0;

            try
            {
                l_erinnerung++;
                l_tsmi_ml_dateien = null;
                l_tsmi_ml_dateien = p_f_tsmi_erstellen(
                        l_objekt_fuer_tag,
                        "mnu_enthaltene_dateien",
                        "Enthaltene Dateien",
                        cls_menue_events_ml.p_v_ml_enthaltene_dateien_anzeigen);
                l_tsmi_ml_dateien.ToolTipText = "Öffnet ein Fenster mit einer Liste\r\naller enthaltenen Dateien.";
                l_tsmi_ml_dateien.AutoToolTip = true;
                l_tsmi_ml_dateien.Enabled = false;

                // Examples: a frm_rechnung tag with 3 rows makes the item enabled with image and
                // text; 0 rows leaves it disabled and text-only. A tag of another type, or null,
                // skips the block and keeps the disabled defaults set above. The as-cast cannot
                // give null here, because the is-test has already passed.
                if (l_objekt_fuer_tag is frm_rechnung)
                {
                    l_frm_rechnung_aktuell_02 = null;
                    l_frm_rechnung_aktuell_02 = l_objekt_fuer_tag as frm_rechnung;
                    // If p_rechnung_02 or its table is null, this access throws. The catch below
                    // reports the error and the item is returned still disabled.
                    if (l_frm_rechnung_aktuell_02.p_rechnung_02.p_dt_enthaltene_dateien.Rows.Count > 0)
                    {
                        // DisplayStyle must include the image, because p_f_tsmi_erstellen set it
                        // to text-only; without this line the assigned Image would not be drawn.
                        l_tsmi_ml_dateien.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                        l_tsmi_ml_dateien.Image = global::pelronor.Properties.Resources.klammer_02_trans_24x24;
                        l_tsmi_ml_dateien.Enabled = true;
                        l_tsmi_ml_dateien.ToolTipText = "Öffnet ein Fenster mit einer Liste\r\naller enthaltenen Dateien.";
                        l_tsmi_ml_dateien.AutoToolTip = true;
                    }
                    else
                    {
                        l_tsmi_ml_dateien.DisplayStyle = ToolStripItemDisplayStyle.Text;
                        l_tsmi_ml_dateien.Enabled = false;
                    }
                }
            }
            catch (System.Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                        ex,
                        false,
                        true,
                        false,
                        (l_erinnerung).ToString());
            }

            // The returned item is null only when p_f_tsmi_erstellen itself threw; otherwise it is
            // the item in whichever state the branch above left it.
            return l_tsmi_ml_dateien;
        }

        #endregion ml_erstellen_dateien

        #region ml_erstellen_extras

        /// <summary>
        /// Builds the invoice window's "Extras" menu. It holds only the admin log entry, added
        /// without checking the debug-mode flag that controls the same entry in
        /// p_f_ml_erstellen_extras_frm_bedienung.
        /// </summary>
        internal static ToolStripMenuItem p_f_ml_erstellen_extras(ToolStripMenuItem l_tsmi_ml_extras, object l_objekt_fuer_tag)
        {
            cls_startwerte.p_v_default();

            ToolStripMenuItem l_tsmi = null;

            int l_erinnerung = 0;

            try
            {
                l_erinnerung++;
                l_tsmi_ml_extras = null;
                l_tsmi_ml_extras = p_f_tsmi_erstellen(
                        l_objekt_fuer_tag,
                        "mnu_extras",
                        "Extras",
                        null);

                #region "Admini" Menüs

                l_tsmi = null;
                l_tsmi = p_f_tsmi_erstellen(
                        l_objekt_fuer_tag,
                        "mnu_admin_log_anzeigen",
                        "ADMIN: log anzeigen",
                        cls_menue_events_ml.p_v_ml_admin_log_anzeigen);
                l_tsmi_ml_extras.DropDownItems.Add(l_tsmi);

                #endregion "Admini" Menüs
            }
            catch (System.Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                        ex,
                        false,
                        true,
                        false,
                        (l_erinnerung).ToString());
            }
            l_tsmi = null;

            return l_tsmi_ml_extras;
        }

        #endregion ml_erstellen_extras

        #endregion Menü Teile für frm_rechnung


        #region Menü Teile für frm_e_rechnung_erstellen

        /// <summary>
        /// Builds the "Datei/Rechnung" menu wired to the frm_suche_02 handlers: open the selected
        /// invoice, save it to another folder, a separator, then "Beenden". No module flag is
        /// checked, so all four entries always appear when no exception occurs.
        /// </summary>
        internal static ToolStripMenuItem p_v_ml_datei_erstellen(ToolStripMenuItem l_tsmi_ml_datei, object l_objekt_fuer_tag)
        {
            cls_startwerte.p_v_default();

            ToolStripMenuItem l_tsmi = null;

            int l_erinnerung = 0;

            try
            {
                l_erinnerung++;
                l_tsmi_ml_datei = null;
                l_tsmi_ml_datei = p_f_tsmi_erstellen(
                        l_objekt_fuer_tag,
                        "mnu_datei",
                        "Datei/Rechnung",
                        null);

                l_tsmi = null;
                l_tsmi = p_f_tsmi_erstellen(
                        l_objekt_fuer_tag,
                        "mnu_rechnung_oeffnen",
                        "Rechnung öffnen ...",
                        cls_menue_events_ml.p_v_ml_frm_suche_02_datei_oeffnen);
                // The product name is joined into the tooltip when the menu is built. A later
                // change to p_programm_produkt_name shows only after the menu is rebuilt.
                l_tsmi.ToolTipText = "Öffnet die selektierte E-Rechnung in der " + cls_statics.p_eigenschaften.p_programm_produkt_name + ".";
                l_tsmi_ml_datei.DropDownItems.Add(l_tsmi);

                l_tsmi = null;
                l_tsmi = p_f_tsmi_erstellen(
                        l_objekt_fuer_tag,
                        "mnu_rechnung_speichern_unter",
                        "Rechnung speichern unter ...",
                        cls_menue_events_ml.p_v_ml_frm_suche_02_datei_speichern_unter);
                l_tsmi.ToolTipText = "Speichert die selektierte E-Rechnung in einem beliebigen Verzeichnis.";
                l_tsmi_ml_datei.DropDownItems.Add(l_tsmi);

                l_tsmi_ml_datei.DropDownItems.Add(new ToolStripSeparator());

                l_tsmi = null;
                l_tsmi = p_f_tsmi_erstellen(
                        l_objekt_fuer_tag,
                        "mnu_beenden",
                        "Beenden",
                        cls_menue_events_ml.p_v_ml_frm_suche_02_datei_beenden);
                l_tsmi.ToolTipText = "Schliesst das Fenster.";
                l_tsmi_ml_datei.DropDownItems.Add(l_tsmi);
            }
            catch (System.Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                        ex,
                        false,
                        true,
                        false,
                        (l_erinnerung).ToString());
            }
            l_tsmi = null;

            return l_tsmi_ml_datei;
        }


        #endregion Menü Teile für frm_e_rechnung_erstellen


        #region Menü Teile für frm_Repository

        #region ml_erstellen_datenbank

        /// <summary>
        /// Builds the main window's "Datenbank" menu with the info and backup entries. Both are
        /// added without condition and without a separator.
        /// </summary>
        internal static ToolStripMenuItem p_f_ml_erstellen_datenbank_frm_bedienung(ToolStripMenuItem l_tsmi_ml_datenbank, object l_objekt_fuer_tag)
        {
            cls_startwerte.p_v_default();

            ToolStripMenuItem l_tsmi = null;

            int l_erinnerung = 0;

            try
            {
                l_erinnerung++;
                l_tsmi_ml_datenbank = null;
                l_tsmi_ml_datenbank = p_f_tsmi_erstellen(
                        l_objekt_fuer_tag,
                        "mnu_datenbank",
                        "Datenbank",
                        null);

                l_tsmi = null;
                l_tsmi = p_f_tsmi_erstellen(
                        l_objekt_fuer_tag,
                        "mnu_datenbank_info",
                        "Datenbank Informationen",
                        cls_menue_events_ml.p_v_ml_datenbank_info);
                l_tsmi.ToolTipText = "Zeigt Informationen zur Datenbank an.";
                l_tsmi_ml_datenbank.DropDownItems.Add(l_tsmi);

                l_tsmi = null;
                l_tsmi = p_f_tsmi_erstellen(
                        l_objekt_fuer_tag,
                        "mnu_datenbank_backup",
                        "Datenbank Backup erstellen",
                        cls_menue_events_ml.p_v_ml_datenbank_backup_erstellen);
                l_tsmi.ToolTipText = "Erstellt ein Backup der Datenbank\r\nim angegebenen Datenbank Backup Verzeichnis.";
                l_tsmi_ml_datenbank.DropDownItems.Add(l_tsmi);

            }
            catch (System.Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                        ex,
                        false,
                        true,
                        false,
                        (l_erinnerung).ToString());
            }
            l_tsmi = null;

            return l_tsmi_ml_datenbank;
        }

        #endregion ml_erstellen_datenbank


        #region ml_erstellen_Datei

        /// <summary>
        /// Builds the main window's "Datei/Rechnung" menu, where most entries depend on a module
        /// flag. The order is: "Neu ..." and "Neu von ..." with their separator, "Suchen ..." with
        /// its separator, "Öffnen ...", then a fixed separator and "Beenden". Example: with only
        /// the basis module active the menu is "Öffnen ...", separator, "Beenden".
        /// </summary>
        internal static ToolStripMenuItem p_f_ml_erstellen_datei_frm_bedienung(ToolStripMenuItem l_tsmi_ml_datei, object l_objekt_fuer_tag)
        {
            cls_startwerte.p_v_default();

            ToolStripMenuItem l_tsmi = null;

            int l_erinnerung = 0;

            try
            {
                l_erinnerung++;
                l_tsmi_ml_datei = null;
                l_tsmi_ml_datei = p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_datei", "Datei/Rechnung", null);
                if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_rechnung_erstellen == true)
                {
                    l_tsmi = null;
                    l_tsmi = p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_neu", "Neu ...", cls_menue_events_ml.p_v_ml_e_rechnung_erstellen_neu);
                    l_tsmi.ToolTipText = "Öffnet ein Formular zum Erstellen einer neuen E-Rechnung.";
                    l_tsmi_ml_datei.DropDownItems.Add(l_tsmi);
                }

                if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_rechnung_neu_von == true)
                {
                    l_tsmi = null;
                    l_tsmi = p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_neu_von", "Neu von ...", cls_menue_events_ml.p_v_ml_e_rechnung_erstellen_neu_von);
                    l_tsmi.ToolTipText = "Öffnet eine E-Rechnung (*.xml Datei), analysiert die Daten\r\nund verwendet die Daten als Vorlage für eine neue E-Rechnung";
                    l_tsmi_ml_datei.DropDownItems.Add(l_tsmi);
                }

                // Shared separator for the two creation entries; it is added when at least one of
                // them was added.
                if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_rechnung_erstellen == true
                        || cls_statics.p_eigenschaften.p_modul_ist_aktiv_rechnung_neu_von == true)
                {
                    l_tsmi_ml_datei.DropDownItems.Add(new ToolStripSeparator());
                }

                if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_archivieren == true
                        || cls_statics.p_eigenschaften.p_modul_ist_aktiv_rechnung_aus_db_befuellen == true)
                {
                    l_tsmi = null;
                    l_tsmi = p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_suchen", "Suchen ...", cls_menue_events_ml.p_v_ml_suchen);
                    l_tsmi.ToolTipText = "Öffnet die Suche um E-Rechnungen im Archiv zu suchen.";
                    l_tsmi_ml_datei.DropDownItems.Add(l_tsmi);
                }

                // Uses the same condition as the search entry above, so this separator only
                // appears after that entry.
                if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_archivieren == true
                        || cls_statics.p_eigenschaften.p_modul_ist_aktiv_rechnung_aus_db_befuellen == true)
                {
                    l_tsmi_ml_datei.DropDownItems.Add(new ToolStripSeparator());
                }

                if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_basis == true)
                {
                    l_tsmi = null;
                    l_tsmi = p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_oeffnen", "Öffnen ...", cls_menue_events_ml.p_v_ml_datei_oeffnen);
                    l_tsmi.ToolTipText = "Öffnet eine E-Rechnung (*.xml Datei), analysiert die Daten\r\nund zeigt diese in der Vorschau an.";
                    l_tsmi_ml_datei.DropDownItems.Add(l_tsmi);
                }

                // Added without condition, directly before "Beenden", which is always present.
                l_tsmi_ml_datei.DropDownItems.Add(new ToolStripSeparator());

                l_tsmi = null;
                l_tsmi = p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_beenden", "Beenden", cls_menue_events_ml.p_v_ml_datei_beenden);
                l_tsmi.ToolTipText = "Schliesst alle ggfs. geöffneten E-Rechnungen\r\nund beendet das Programm.";
                l_tsmi_ml_datei.DropDownItems.Add(l_tsmi);
            }
            catch (System.Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                        ex,
                        false,
                        true,
                        false,
                        (l_erinnerung).ToString());
            }
            l_tsmi = null;

            return l_tsmi_ml_datei;
        }

        #endregion ml_erstellen_Datei



        #region ml_erstellen_Extras

        /// <summary>
        /// Builds the main window's "Extras" menu: desktop shortcut, adding and removing the
        /// Explorer context-menu entry, a separator and "Optionen". In debug mode it also adds a
        /// further separator and the two admin log viewers.
        /// </summary>
        internal static ToolStripMenuItem p_f_ml_erstellen_extras_frm_bedienung(ToolStripMenuItem l_tsmi_ml_extras, object l_objekt_fuer_tag)
        {
            cls_startwerte.p_v_default();

            ToolStripMenuItem l_tsmi = null;

            int l_erinnerung = 0;

            try
            {
                l_erinnerung++;
                l_tsmi_ml_extras = null;
                l_tsmi_ml_extras = p_f_tsmi_erstellen(
                        l_objekt_fuer_tag,
                        "mnu_extras",
                        "Extras",
                        null);

                l_tsmi = null;
                l_tsmi = p_f_tsmi_erstellen(
                        l_objekt_fuer_tag,
                        "mnu_desktop_shortcut",
                        "Desktop Icon (Symbol) erstellen",
                        cls_menue_events_ml.p_v_ml_desktop_shortcut_erstellen);
                // This tooltip and the next two embed p_programm_produkt_name at build time, as in
                // the other builders.
                l_tsmi.ToolTipText = "Erstellt ein Icon (eine Verknüpfung) der " + cls_statics.p_eigenschaften.p_programm_produkt_name + "\r\nauf dem Desktop (der Windows Oberfäche).";
                l_tsmi_ml_extras.DropDownItems.Add(l_tsmi);

                l_tsmi = null;
                l_tsmi = p_f_tsmi_erstellen(
                        l_objekt_fuer_tag,
                        "mnu_registry_explorer_km_hinzufuegen",
                        "Explorer Kontextmenü hinzufügen",
                        cls_menue_events_ml.p_v_ml_registry_explorer_km_hinzufuegen);
                l_tsmi.ToolTipText = "Trägt die " + cls_statics.p_eigenschaften.p_programm_produkt_name + " für *.xml Dateien\r\nin das Kontextmenü \"Öffnen mit\" des Explorers ein.";
                l_tsmi_ml_extras.DropDownItems.Add(l_tsmi);

                l_tsmi = null;
                l_tsmi = p_f_tsmi_erstellen(
                        l_objekt_fuer_tag,
                        "mnu_registry_explorer_km_entfernen",
                        "Explorer Kontextmenü entfernen",
                        cls_menue_events_ml.p_v_ml_registry_explorer_km_entfernen);
                l_tsmi.ToolTipText = "Entfernt den Eintrag der " + cls_statics.p_eigenschaften.p_programm_produkt_name + "\r\naus dem Kontextmenü des Explorers.";
                l_tsmi_ml_extras.DropDownItems.Add(l_tsmi);

                l_tsmi_ml_extras.DropDownItems.Add(new ToolStripSeparator());

                l_tsmi = null;
                l_tsmi = p_f_tsmi_erstellen(
                        l_objekt_fuer_tag,
                        "mnu_optionen",
                        "Optionen",
                        cls_menue_events_ml.p_v_ml_optionen);
                l_tsmi.ToolTipText = "Öffnet das Fenster \"Optionen\".\r\nIn diesem Fenster kann man verschiedene\r\nProgramm Einstellungen vornehmen.";
                l_tsmi_ml_extras.DropDownItems.Add(l_tsmi);

                #region "Admini" Menüs

                // The admin entries and their separator depend only on p_ini_debug_mode. When it
                // is false, the menu ends with "Optionen".
                if (cls_statics.p_eigenschaften.p_ini_debug_mode == true)
                {
                    l_tsmi_ml_extras.DropDownItems.Add(new ToolStripSeparator());

                    l_tsmi = null;
                    l_tsmi = p_f_tsmi_erstellen(
                            l_objekt_fuer_tag,
                            "mnu_admin_log_anzeigen",
                            "ADMIN: log anzeigen",
                            cls_menue_events_ml.p_v_ml_admin_log_anzeigen);
                    l_tsmi_ml_extras.DropDownItems.Add(l_tsmi);

                    l_tsmi = null;
                    l_tsmi = p_f_tsmi_erstellen(
                            l_objekt_fuer_tag,
                            "mnu_admin_err_log_anzeigen",
                            "ADMIN: Error log anzeigen",
                            cls_menue_events_ml.p_v_ml_admin_err_log_anzeigen);
                    l_tsmi_ml_extras.DropDownItems.Add(l_tsmi);
                }

                #endregion "Admini" Menüs

            }
            catch (System.Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                        ex,
                        false,
                        true,
                        false,
                        (l_erinnerung).ToString());
            }
            l_tsmi = null;

            return l_tsmi_ml_extras;
        }

        #endregion ml_erstellen_Extras


        #region ml_erstellen_hilfe

        /// <summary>
        /// Builds the main window's "Hilfe" menu with three entries, none of them conditional, in
        /// fixed order: "Info", "Dokumentation ..." and "Auf Update prüfen". The "mnu_doku" entry
        /// uses the same name and handler as in p_f_ml_erstellen_hilfe.
        /// </summary>
        internal static ToolStripMenuItem p_f_ml_erstellen_hilfe_frm_bedienung(ToolStripMenuItem l_tsmi_ml_hilfe, object l_objekt_fuer_tag)
        {
            cls_startwerte.p_v_default();

            ToolStripMenuItem l_tsmi = null;

            int l_erinnerung = 0;

            try
            {
                l_erinnerung++;
                l_tsmi_ml_hilfe = null;
                l_tsmi_ml_hilfe = p_f_tsmi_erstellen(
                        l_objekt_fuer_tag,
                        "mnu_hilfe",
                        "Hilfe",
                        null);

                l_tsmi = null;
                l_tsmi = p_f_tsmi_erstellen(
                        l_objekt_fuer_tag,
                        "mnu_info",
                        "Info",
                        cls_menue_events_ml.p_v_ml_hilfe_info);
                l_tsmi.ToolTipText = "Zeigt eine Information zu dem Programm an.";
                l_tsmi_ml_hilfe.DropDownItems.Add(l_tsmi);

                l_tsmi = null;
                l_tsmi = p_f_tsmi_erstellen(
                        l_objekt_fuer_tag,
                        "mnu_doku",
                        "Dokumentation ...",
                        cls_menue_events_ml.p_v_ml_hilfe_doku);
                l_tsmi.ToolTipText = "Öffnet die Dokumentation ...";
                l_tsmi_ml_hilfe.DropDownItems.Add(l_tsmi);

                l_tsmi = null;
                l_tsmi = p_f_tsmi_erstellen(
                        l_objekt_fuer_tag,
                        "mnu_update_check",
                        "Auf Update prüfen",
                        cls_menue_events_ml.p_v_ml_hilfe_update_check);
                l_tsmi.ToolTipText = "Prüft, ob es eine neuere Version der Sofware gibt.";
                l_tsmi_ml_hilfe.DropDownItems.Add(l_tsmi);
            }
            catch (System.Exception ex)
            {
                // Same error path as the other builders: the marker is always "1", and the header
                // is returned with whatever was added before the failure.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                        ex,
                        false,
                        true,
                        false,
                        (l_erinnerung).ToString());
            }
            l_tsmi = null;

            return l_tsmi_ml_hilfe;
        }

        #endregion ml_erstellen_hilfe


        #endregion Menü Teile für frm_Repository


    }
}

/*
 * Maps a pc_enum.hilfe_modus value to the help content for it: the path of an HTML file in the
 * application's doku folder, a list of topic captions, and a four-column code table. Each method
 * tests the mode with an if-else chain and gives a minimal result for modes it does not list, so
 * the methods cover different sets of modes. For instance bemerkung appears in all three,
 * abschlaege has table rows but no file or list, and zu_und_abschlaege has a file and a list but
 * no table rows.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace pelronor
{
    /// <summary>
    /// Klasse zur Verwaltung der Hilfe-Dateien
    /// </summary>
    class cls_hilfe
    {
        #region methode
        //================================================= v Hilfe-Dateipfad pro Hilfe-Modus ermittel==
        /// <summary>
        /// Methode zum ermitteln der Datei, die beim Hilfe-Modus verwendet werden soll.
        /// </summary>
        /// <param name="l_hilfe_modus"></param>
        /// <returns>Pfad der Datei, welche im Form angezeigt werden soll</returns>
        internal static string p_f_hilfe_datei_zu_hilfe_modus(pc_enum.hilfe_modus l_hilfe_modus)
        {
            // lokale Variable
            string l_string = null; // für den Dateipfad

            // The path is built by plain concatenation with backslashes, so the index mode gives
            // StartupPath followed by \doku\index.html.
            l_string = string.Empty;
            l_string += Application.StartupPath;
            l_string += "\\doku";

            if (l_hilfe_modus == pc_enum.hilfe_modus.index)
            {
                l_string += "\\index.html";
            }
            else if (l_hilfe_modus == pc_enum.hilfe_modus.bemerkung)
            {
                l_string += "\\SubjectCodes.html";
            }
            else if (l_hilfe_modus == pc_enum.hilfe_modus.positionen)
            {
                l_string += "\\positionen.html";
            }
            else if (l_hilfe_modus == pc_enum.hilfe_modus.umsatzsteueraufschluesselung)
            {
                l_string += "\\umsatzsteueraufschluesselung.html";
            }
            else if (l_hilfe_modus == pc_enum.hilfe_modus.zahlungsanweisung)
            {
                l_string += "\\PaymentMeansTypeCodes.html";
            }
            else if (l_hilfe_modus == pc_enum.hilfe_modus.zu_und_abschlaege)
            {
                l_string += "\\zu_und_abschlaege.html";
            }
            
            // A mode not listed above, including abschlaege, returns only the folder path
            // StartupPath\doku with no file name.
            return l_string;
        }
        //================================================= ^ Hilfe-Dateipfad pro Hilfe-Modus ermittel==
        #endregion

        #region methode
        //================================================= v Hilfe-Liste pro Hilfe-Modus ermittel==
        /// <summary>
        /// Methode zum ermitteln der Datei, die beim Hilfe-Modus verwendet werden soll.
        /// </summary>
        /// <param name="l_hilfe_modus"></param>
        /// <returns>List&lt;string&gt; </returns>
        internal static List<string> p_f_hilfe_liste_zu_hilfe_modus(pc_enum.hilfe_modus l_hilfe_modus)
        {
            // lokale Variable
            List<string> l_list = null; // für die Ausgabe

            // _//
            //------------------------------------------------------------//
            //                                                            //
            //             Zeilen
            //                                                            //
            //---------------------- Anzeigen ----------------------------//
            // _//
            l_list = null;
            // A new list is created on every call, and modes not listed below get it back empty.
            l_list = new List<string>();

            // The index mode lists all eleven code list captions, and the other modes list a
            // subset: positionen has four entries, zahlungsanweisung one.
            if (l_hilfe_modus == pc_enum.hilfe_modus.index)
            {
                l_list.Add("Abschlag Grund(AllowanceReasonCodes)");
                l_list.Add("Zuschlag Grund(ChargeReasonCodes)");
                l_list.Add("Land(CountryCodes)");
                l_list.Add("Währung(CurrencyCodes)");
                l_list.Add("Rechnungstyp(InvoiceType)");
                l_list.Add("Zahlungsart(PaymentMeansTypeCodes)");
                l_list.Add("Maßeinheit(QuantityCodes)");
                l_list.Add("Kennnung(SubjectCodes)");
                l_list.Add("Steuer Kathegorie(TaxCategoryCodes)");
                l_list.Add("Steuerbefreinungsgrund Codes(TaxExemptionReasonCodes)");
                l_list.Add("Steuerart(TaxTypes)");
            }
            else if (l_hilfe_modus == pc_enum.hilfe_modus.bemerkung)
            {
                l_list.Add("Bedeutung der 'Kennung' Codes");
            }
            else if (l_hilfe_modus == pc_enum.hilfe_modus.positionen)
            {
                l_list.Add("Land(CountryCodes)");
                l_list.Add("Maßeinheit(QuantityCodes)");
                l_list.Add("Steuer Kathegorie(TaxCategoryCodes)");
                l_list.Add("Steuerart(TaxTypes)");
            }
            else if (l_hilfe_modus == pc_enum.hilfe_modus.umsatzsteueraufschluesselung)
            {
                l_list.Add("Steuer Kathegorie(TaxCategoryCodes)");
                l_list.Add("Steuerbefreinungsgrund Codes(TaxExemptionReasonCodes)");
            }
            else if (l_hilfe_modus == pc_enum.hilfe_modus.zahlungsanweisung)
            {
                l_list.Add("Zahlungsart(PaymentMeansTypeCodes)");
            }
            else if (l_hilfe_modus == pc_enum.hilfe_modus.zu_und_abschlaege)
            {
                l_list.Add("Abschlag Grund(AllowanceReasonCodes)");
                l_list.Add("Zuschlag Grund(ChargeReasonCodes)");
                l_list.Add("Steuer Kathegorie(TaxCategoryCodes)");
            }

            return l_list;
        }
        //================================================= ^ Hilfe-Liste pro Hilfe-Modus ermittel==
        #endregion
        #region methode
        //================================================= v Hilfe-Table pro Hilfe-Modus ermittel==
        /// <summary>
        /// Methode zum ermitteln der Hilfe-Tabelle, die beim Hilfe-Modus verwendet werden soll.
        /// </summary>
        /// <param name="l_hilfe_modus"></param>
        /// <returns>DataTable </returns>
        internal static DataTable p_f_hilfe_tabelle_zu_hilfe_modus(pc_enum.hilfe_modus l_hilfe_modus)
        {
            // lokale Variable
            DataTable l_tabelle = null; // für die Ausgabe

            // _//
            //------------------------------------------------------------//
            //                                                            //
            //             Spalten
            //                                                            //
            //---------------------- Anzeigen ----------------------------//
            // _//
            l_tabelle = null;
            l_tabelle = new DataTable();
            // Columns.Add without arguments gives the four columns default names (Column1 to
            // Column4), so the header texts are carried by the first row added below.
            l_tabelle.Columns.Add();
            l_tabelle.Columns.Add();
            l_tabelle.Columns.Add();
            l_tabelle.Columns.Add();
            // The header row always comes first, so for a mode with no entries the table holds
            // only this row.
            l_tabelle.Rows.Add("Kurzzeichen", "", "Deutsch", "(English)");

            // Each row holds the code, "=", a German text and an English text in brackets. The
            // abschlaege mode has 19 codes, all with the German cell left empty.
            if (l_hilfe_modus == pc_enum.hilfe_modus.abschlaege)
            {
                l_tabelle.Rows.Add("41", "=", "", "(BonusForWorksAheadOfSchedule)");
                l_tabelle.Rows.Add("42", "=", "", "(OtherBonus)");
                l_tabelle.Rows.Add("60", "=", "", "(ManufacturersConsumerDiscount)");
                l_tabelle.Rows.Add("62", "=", "", "(DueToMilitaryStatus)");
                l_tabelle.Rows.Add("63", "=", "", "(DueToWorkAccident)");
                l_tabelle.Rows.Add("64", "=", "", "(SpecialAgreement)");
                l_tabelle.Rows.Add("65", "=", "", "(ProductionErrorDiscount)");
                l_tabelle.Rows.Add("66", "=", "", "(NewOutletDiscount)");
                l_tabelle.Rows.Add("67", "=", "", "(SampleDiscount)");
                l_tabelle.Rows.Add("68", "=", "", "(EndOfRangeDiscount)");
                l_tabelle.Rows.Add("70", "=", "", "(IncotermDiscount)");
                l_tabelle.Rows.Add("71", "=", "", "(PointOfSalesThresholdAllowance)");
                l_tabelle.Rows.Add("88", "=", "", "(MaterialSurchargeOrDeduction)");
                l_tabelle.Rows.Add("95", "=", "", "(Discount)");
                l_tabelle.Rows.Add("100", "=", "", "(SpecialRebate)");
                l_tabelle.Rows.Add("102", "=", "", "(FixedLongTerm)");
                l_tabelle.Rows.Add("103", "=", "", "(Temporary)");
                l_tabelle.Rows.Add("104", "=", "", "(Standard)");
                l_tabelle.Rows.Add("105", "=", "", "(YearlyTurnover)");
            }
            else if (l_hilfe_modus == pc_enum.hilfe_modus.bemerkung)
            {
                // The bemerkung mode has 14 codes, each with German text; several English cells
                // hold only empty brackets.
                l_tabelle.Rows.Add("AAC", "=", "Gefahrgut Informationen", "(Dangerous goods additional information)");
                l_tabelle.Rows.Add("AAI", "=", "Allgemeine Informationen", "()");
                l_tabelle.Rows.Add("AAJ", "=", "Zusätzliche Verkaufs -/ Kaufbedingungen", "()");
                l_tabelle.Rows.Add("ABN", "=", "Buchhaltungsinformationen", "()");
                l_tabelle.Rows.Add("AAK", "=", "Preiskonditionen", "()");
                l_tabelle.Rows.Add("ACB", "=", "Weitere Informationen", "()");
                l_tabelle.Rows.Add("ADU", "=", "Notiz", "(Text subject is note)");
                l_tabelle.Rows.Add("PMT", "=", "Zahlungsinformation", "()");
                l_tabelle.Rows.Add("PRF", "=", "Preiskalkulationsschema", "() ");
                l_tabelle.Rows.Add("REG", "=", "Regulatorische Informationen", "() ");
                l_tabelle.Rows.Add("SUR", "=", "Anmerkungen des Lieferanten", "(Supplier remarks)");
                l_tabelle.Rows.Add("TXD", "=", "Informationen zur Steuer", "()");
                l_tabelle.Rows.Add("AET", "=", "Anweisungen an den Zahlungsempfänger oder Zahlenden", "()");
                l_tabelle.Rows.Add("COI", "=", "Bestellinformationen", "(Order information)");
            }

            return l_tabelle;
        }
        //================================================= ^ Hilfe-Table pro Hilfe-Modus ermittel==
        #endregion
    }
}

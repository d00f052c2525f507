/*
 * Builds the lookup lists and tables the rest of the program reads. The private builders produce
 * the required file names, settings keys, command options and an empty name/value settings table.
 * p_f_listen_erstellen stores these on the shared cls_statics.p_eigenschaften and stops at the
 * first step that fails. Further builders turn a mapping list into a DataTable, list identifier
 * field names, map ZUGFeRD quantity codes to short unit texts, and create empty tables with fixed
 * or given columns. Failures are not thrown to the caller: they are reported through cls_try or
 * cls_stop and recorded in the shared p_stop flag, which every multi-step method checks before it
 * continues.
 */
namespace pelronor
{
    using s2industries.ZUGFeRD;                           //ZUGFeRD bzw. XRechnung haben den gleichen Namespace und die gleiche Funktionsweise. XRechnung ist Unterbereich von ZUGFeRD
    using System;
    using System.Collections.Generic;
    using System.Data;


    /// <summary>
    /// Holds only static builder methods, and the public constructor does nothing, so an instance
    /// carries no state. Every result lives either in a method's return value or in
    /// cls_statics.p_eigenschaften.
    /// </summary>
    partial class cls_listen
    {
        #region "Methoden"

            #region "private"

                //---------

                #region "erstellen->Dataframes, Dictionary, List, Tabellen"

                    private static DataTable pr_f_dt_erstellen_xrech_zgf_mapping(List<cls_xrech_zgf_mapping> l_liste_xrech_zgf_mapping)
                    {
                        // Turns each mapping object into one row, with its cells in the same order
                        // as the six columns added below. An empty list gives a table that has the
                        // columns and no rows. A null list fails at the foreach with a
                        // NullReferenceException, which this method does not catch.
                        DataTable l_dt_xrech_zgf_mapping = null;
                        l_dt_xrech_zgf_mapping = null;

                        //========

                        l_dt_xrech_zgf_mapping = new DataTable();
                        // Columns.Add(name) returns the new column, so each column is first
                        // created as p_bg_bt and so on and then renamed at once. The table ends up
                        // with the short names bg_bt, wert, frm_name, programm_name, xrechnung and
                        // zugferd. No type is given, so each column has the DataColumn default
                        // type string.
                        l_dt_xrech_zgf_mapping.Columns.Add("p_bg_bt").ColumnName = "bg_bt";
                        l_dt_xrech_zgf_mapping.Columns.Add("p_wert").ColumnName = "wert";
                        l_dt_xrech_zgf_mapping.Columns.Add("p_frm_name").ColumnName = "frm_name";
                        l_dt_xrech_zgf_mapping.Columns.Add("p_programm_name").ColumnName = "programm_name";
                        l_dt_xrech_zgf_mapping.Columns.Add("p_xrechnung").ColumnName = "xrechnung";
                        l_dt_xrech_zgf_mapping.Columns.Add("p_zugferd").ColumnName = "zugferd";

                        //========

                        foreach (cls_xrech_zgf_mapping l_xrech_zgf_mapping in l_liste_xrech_zgf_mapping)
                        {
                            // Rows.Add with an object array fills cells by position, so the array
                            // order must match the column order above. Moving a column without
                            // moving its value puts that value under the wrong name.
                            l_dt_xrech_zgf_mapping.Rows.Add(
                            new object[]
                                    {
                                        l_xrech_zgf_mapping.p_bg_bt,
                                        l_xrech_zgf_mapping.p_wert,
                                        l_xrech_zgf_mapping.p_frm_name,
                                        l_xrech_zgf_mapping.p_programm_name,
                                        l_xrech_zgf_mapping.p_xrechnung,
                                        l_xrech_zgf_mapping.p_zugferd
                                    }
                            );
                        }

                        return l_dt_xrech_zgf_mapping;
                    }


                    private static List<string> pr_f_liste_erstellen_identifier() //wird genutzt bei xrechnungen-importieren
                    {
                        // Returns the database field names treated as identifiers, in a fixed
                        // order. Some names appear twice ("identifier",
                        // "legal_registration_identifier" and "zgf_uri"), so Count is larger than
                        // the number of distinct names, and IndexOf finds the first copy.
                        List<string> l_liste_identifier = null;
                        byte l_byte_true = 0;
                        byte l_index = 0;
                        l_byte_true = 1;

                        // This loop runs exactly once: l_index starts at 1, which equals
                        // l_byte_true, and after the increment to 2 the condition fails. The same
                        // one-pass loop is used throughout this class as a block that break can
                        // leave early. Nothing breaks here, so the full list is always returned.
                        for (l_index = 1; l_index == l_byte_true; l_index++)
                        {
                            l_liste_identifier = null;
                            l_liste_identifier = new List<string>();

                            //---

                            l_liste_identifier.Add("invoice_number"); //Rechnung
                            l_liste_identifier.Add("invoiced_object_identifier"); //Rechnung

                            //---

                            l_liste_identifier.Add("specification_identifier"); //SpecifiedExchangedDocumentContext //Datenstruktur der Rechnung
                            l_liste_identifier.Add("identifier"); //SpecifiedBuyerReferencedDocument //verweise an andere Dokumente (genutzt bei CrossIndustryInvoice)

                            l_liste_identifier.Add("legal_registration_identifier"); //SpecifiedLegalOrganization
                            l_liste_identifier.Add("tax_rep_vat_ident"); //ApplicableProductCharacteristic //zugferd

                            l_liste_identifier.Add("zgf_spec_tax_reg"); //zugferd

                            //---

                            l_liste_identifier.Add("location_identifier"); //genutzt bei CrossIndustryInvoice
                            l_liste_identifier.Add("zgf_uri"); //PrimaryDocumentReference //zugferd

                            //---

                            l_liste_identifier.Add("account_identifier");
                            l_liste_identifier.Add("service_provider_identifier");

                            l_liste_identifier.Add("mandate_reference_identifier");
                            l_liste_identifier.Add("bank_assigned_creditor_id");
                            l_liste_identifier.Add("debited_account_identifier");

                            //---

                            l_liste_identifier.Add("line_identifier");
                            l_liste_identifier.Add("line_object_identifier"); //genutzt bei Positionen

                            l_liste_identifier.Add("sellers_identifier");
                            l_liste_identifier.Add("buyers_identifier");

                            //---

                            l_liste_identifier.Add("standard_identifier"); //derzeit nur projektevezifisch genutzt und damit nur in "PB_LB_Langtexte"

                            l_liste_identifier.Add("classification_identifier");

                            //---

                            l_liste_identifier.Add("identifier"); //IDs für client, seller, etc.
                            l_liste_identifier.Add("legal_registration_identifier");

                            l_liste_identifier.Add("vat_identifier"); //ApplicableProductCharacteristic //xrechnung

                            l_liste_identifier.Add("tax_registration_identifier"); //SpecifiedTaxRegistration

                            l_liste_identifier.Add("electronic_address"); //UniversalCommunication

                            l_liste_identifier.Add("zgf_uri"); //PrimaryDocumentReference //zugferd

                            l_liste_identifier.Add("zgf_tax_registration");
                        }

                        l_index = 0;
                        return l_liste_identifier;
                    }


    /// <summary>
    /// Maps library unit codes to the short unit texts used in this program. Several codes share
    /// one text (C62, H87 and XPP all give Stk), so the mapping cannot be reversed uniquely.
    /// Dictionary.Add throws ArgumentException on a repeated key, so adding the same code twice
    /// here fails the whole build. Codes not listed have no entry: an indexer lookup for them
    /// throws KeyNotFoundException, while TryGetValue returns false.
    /// </summary>
    private static Dictionary<QuantityCodes, string> pr_f_dic_erstellen_quantity_codes()
    {
        Dictionary<QuantityCodes, string> l_dic_quantity_codes = null;
        l_dic_quantity_codes = null;

        l_dic_quantity_codes = new Dictionary<QuantityCodes, string>();
        l_dic_quantity_codes.Add(QuantityCodes.C62, "Stk");
        l_dic_quantity_codes.Add(QuantityCodes.CMK, "cm^2");
        l_dic_quantity_codes.Add(QuantityCodes.CMQ, "cm^3");
        l_dic_quantity_codes.Add(QuantityCodes.CMT, "cm");
        l_dic_quantity_codes.Add(QuantityCodes.GRM, "gr");
        l_dic_quantity_codes.Add(QuantityCodes.H87, "Stk");
        l_dic_quantity_codes.Add(QuantityCodes.HUR, "h");
        l_dic_quantity_codes.Add(QuantityCodes.KGM, "kg");
        l_dic_quantity_codes.Add(QuantityCodes.KTM, "km");
        l_dic_quantity_codes.Add(QuantityCodes.LTR, "l");
        l_dic_quantity_codes.Add(QuantityCodes.MIN, "min");
        l_dic_quantity_codes.Add(QuantityCodes.MMK, "mm^2");
        l_dic_quantity_codes.Add(QuantityCodes.MMQ, "mm^3");
        l_dic_quantity_codes.Add(QuantityCodes.MMT, "mm");
        l_dic_quantity_codes.Add(QuantityCodes.MTK, "m^2");
        l_dic_quantity_codes.Add(QuantityCodes.MTQ, "m^3");
        l_dic_quantity_codes.Add(QuantityCodes.MTR, "m");
        // P1 maps to a percent sign rather than to a physical unit.
        l_dic_quantity_codes.Add(QuantityCodes.P1, "%");
        l_dic_quantity_codes.Add(QuantityCodes.SEC, "sec");
        l_dic_quantity_codes.Add(QuantityCodes.TNE, "t");
        l_dic_quantity_codes.Add(QuantityCodes.XPP, "Stk");

        return l_dic_quantity_codes;
    }


                    /// <summary>
                    /// Builds an empty table named l_tabellenname with the fixed columns ID,
                    /// invoice_id, bits_aktiv, bits_archiv and bits_notiz, appends it to the given
                    /// table list and returns it. Errors do not propagate to the caller; they are
                    /// reported and end up in the shared p_stop flag.
                    /// </summary>
                    private static DataTable pr_f_tabelle_anlegen(cls_liste_datatables l_liste_datenbank_tabellen,
                                                                  string l_tabellenname)
                    {
                        // Called first, as in the other multi-step methods of this class, before
                        // any local state or p_stop is read.
                        cls_startwerte.p_v_default();
                        DataTable l_dt_tabelle = null;
                        bool l_ausführen_erfolgreich = false;
                        int l_try = 0;
                        int l_stop = 0;
                        byte l_byte_true = 0;
                        byte l_index = 0;
                        l_dt_tabelle = null;
                        l_byte_true = 1;

                        //========

                        for (l_index = 1; l_index == l_byte_true; l_index++)
                        {
                            l_dt_tabelle = null;

                            //========

                            try
                            {
                                // l_try counts entries into the try block and is passed as text to
                                // the error report. Because the loop runs once, a failure here is
                                // reported as try 1.
                                l_try++;
                                l_ausführen_erfolgreich = false;

                                //---

                                l_dt_tabelle = new DataTable();
                                l_dt_tabelle.TableName = l_tabellenname;
                                // ID and invoice_id are typed Int64 and the two flags Boolean, so
                                // rows added later must carry values that convert to these types.
                                // bits_notiz has no type and defaults to string.
                                l_dt_tabelle.Columns.Add("ID", typeof(Int64));
                                l_dt_tabelle.Columns.Add("invoice_id", typeof(Int64));

                                l_dt_tabelle.Columns.Add("bits_aktiv", typeof(Boolean));
                                l_dt_tabelle.Columns.Add("bits_archiv", typeof(Boolean));

                                l_dt_tabelle.Columns.Add("bits_notiz");

                                //---

                                l_liste_datenbank_tabellen.Add(l_dt_tabelle);

                                l_ausführen_erfolgreich = true;
                            }
                            catch (System.Exception l_exception)
                            {
                                // The reporter's result is stored in p_stop, so cls_try.p_f_err
                                // decides whether this failure stops further processing.
                                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_exception, false, true, false, string.Format("{0}", l_try)); ;
                            }

                            //========

                            l_stop++;

                            //---

                            if (!l_ausführen_erfolgreich)
                            {
                                // A failure is reported a second time through cls_stop with the
                                // stop counter, which is 1 here because the loop runs once. This
                                // call's result then overwrites p_stop.
                                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop));
                            }

                            if (cls_statics.p_eigenschaften.p_stop)
                            {
                                break;
                            }
                        } //for

                        l_index = 0;
                        return l_dt_tabelle;
                    }


                    /// <summary>
                    /// Builds a cls_tabelle whose name is the member name of l_tabellentyp and
                    /// whose columns are the given names, in order. It returns null when
                    /// l_spaltennamen is null, when p_stop is set after validation, or when adding
                    /// a column fails. Otherwise it returns the new table.
                    /// </summary>
                    private static cls_tabelle pr_f_tabelle_anlegen(pc_enum.tabellen_typ l_tabellentyp,
                                                                    string[] l_spaltennamen)
                    {
                        cls_startwerte.p_v_default();
                        cls_tabelle l_tabelle = null;
                        bool l_ausführen_erfolgreich = false;
                        cls_tabelle l_tabelle_return = null;

                        int l_try = 0;
                        int l_stop = 0;
                        byte l_byte_true = 0;
                        byte l_index = 0;
                        byte l_index_wert = 0;
                        l_tabelle_return = null;
                        l_byte_true = 1;

                        //========

                        //ACHTUNG: DataTable.TableName darf nicht NULL sein, daher muss die Validierung hier ganz am Anfang erfolgen
                        for (l_index_wert = 1; l_index_wert == l_byte_true; l_index_wert++)
                        {
                            // l_stop is 1 during this validation, so a null column list is
                            // reported as stop 1. A failure in the build loop below is reported as
                            // stop 2, because the counter continues from here.
                            l_stop++;

                            if (l_spaltennamen == null)
                            {
                                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop));
                            }

                            //---

                            if (cls_statics.p_eigenschaften.p_stop)
                            {
                                break;
                            }
                        } //for

                        l_index_wert = 0;

                        // Reads the shared flag rather than a local result, so a stop recorded
                        // anywhere before this point also skips the build. Setting l_byte_true to
                        // 0 makes the condition l_index == l_byte_true false from the start, so
                        // the loop body never runs and null is returned.
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            l_byte_true = 0;
                        }

                        //========

                        for (l_index = 1; l_index == l_byte_true; l_index++)
                        {
                            l_tabelle = null;
                            l_tabelle = new cls_tabelle();
                            // Enum.GetName returns the declared name of the member. For a numeric
                            // value that is not a defined member of pc_enum.tabellen_typ, it
                            // returns null.
                            l_tabelle.TableName = Enum.GetName(typeof(pc_enum.tabellen_typ), l_tabellentyp);
                            // The enum value is also kept on the table, so the type is available
                            // without parsing TableName.
                            l_tabelle.p_en_tabellen_typ = l_tabellentyp;

                            //========

                            try
                            {
                                l_try++;
                                l_ausführen_erfolgreich = false;

                                //---

                                foreach (string l_spaltenname in l_spaltennamen)
                                {
                                    // Columns are added untyped and in array order. An empty array
                                    // gives a table with no columns. A name already present makes
                                    // Columns.Add throw DuplicateNameException, which the catch
                                    // turns into a stop.
                                    l_tabelle.Columns.Add(l_spaltenname);
                                }

                                l_ausführen_erfolgreich = true;
                            }
                            catch (System.Exception l_exception)
                            {
                                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_exception, false, true, false, string.Format("{0}", l_try));
                            }

                            //========

                            l_stop++;

                            //---

                            if (!l_ausführen_erfolgreich)
                            {
                                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop));
                            }

                            if (cls_statics.p_eigenschaften.p_stop)
                            {
                                break;
                            }

                            //========

                            l_tabelle_return = l_tabelle;
                        } //for

                        l_index = 0;

                        //========

                        l_tabelle = cls_dispose.p_f_dispose_cls_tabelle(l_tabelle);
                        l_tabelle = null;
                        return l_tabelle_return;
                    }

                #endregion "erstellen->Dataframes, Dictionary, List, Tabellen"

                //---------

            #endregion "private"

            #region "internal"

                //---------

                #region "f"

                    internal static bool p_f_listen_erstellen()
                    {
                        cls_startwerte.p_v_default(); //ganz am Anfang bei jedem Funktionsaufruf notwendig!!
                        bool l_ausführen_erfolgreich = false;
                        int l_stop = 0;
                        byte l_byte_true = 0;
                        byte l_index = 0;
                        byte l_index_wert = 0;
                        l_ausführen_erfolgreich = false;
                        l_byte_true = 1;

                        //========

                        for (l_index_wert = 1; l_index_wert == l_byte_true; l_index_wert++)
                        {
                        }

                        l_index_wert = 0;

                        // The first loop is empty, so this test only sees a p_stop that was set
                        // before the call. If it is set, l_byte_true becomes 0, the build loop is
                        // skipped and false is returned.
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            l_byte_true = 0;
                        }

                        //========

                        for (l_index = 1; l_index == l_byte_true; l_index++)
                        {
                            #region "Programm"

                                //---

                                cls_statics.p_eigenschaften.p_liste_erforderliche_programm_dateien = null;
                                // Each of the four steps follows the same pattern: clear the
                                // shared property, build and store the new value, count the step
                                // in l_stop, and stop on null. Clearing first means that a builder
                                // which throws leaves null rather than a list from an earlier
                                // call. The counter makes the step visible in the stop report: 1
                                // for program files, 2 for settings keys, 3 for command options
                                // and 4 for the settings table.
                                cls_statics.p_eigenschaften.p_liste_erforderliche_programm_dateien = pr_f_liste_erforderliche_programm_dateien_erstellen();
                                l_stop++;
                                if (cls_statics.p_eigenschaften.p_liste_erforderliche_programm_dateien == null)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop)); ;
                                }
                                // Break leaves the one-pass loop at once. The lists of later steps
                                // are then not rebuilt and keep whatever value they held before
                                // this call.
                                if (cls_statics.p_eigenschaften.p_stop) { break; }

                                //---

                                cls_statics.p_eigenschaften.p_liste_ini_parameter = null;
                                cls_statics.p_eigenschaften.p_liste_ini_parameter = pr_f_liste_ini_parameter_erstellen();
                                l_stop++;
                                if (cls_statics.p_eigenschaften.p_liste_ini_parameter == null)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop)); ;
                                }
                                if (cls_statics.p_eigenschaften.p_stop) { break; }

                                //---

                                cls_statics.p_eigenschaften.p_liste_programm_optionen = null;
                                cls_statics.p_eigenschaften.p_liste_programm_optionen = pr_f_liste_programm_optionen_erstellen();
                                l_stop++;
                                if (cls_statics.p_eigenschaften.p_liste_programm_optionen == null)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop)); ;
                                }
                                if (cls_statics.p_eigenschaften.p_stop) { break; }

                                //---

                                cls_statics.p_eigenschaften.p_dt_ini_parameter = null;
                                // Unlike the other three, this builder is internal and sets p_stop
                                // itself when adding a column fails. In that case the table is
                                // still non-null, so the p_stop test that follows, not the null
                                // test, is what ends the run.
                                cls_statics.p_eigenschaften.p_dt_ini_parameter = p_f_dt_ini_parameter_erstellen();
                                l_stop++;
                                if (cls_statics.p_eigenschaften.p_dt_ini_parameter == null)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop)); ;
                                }
                                if (cls_statics.p_eigenschaften.p_stop) { break; }


                                //========

                                l_ausführen_erfolgreich = true;

                            #endregion "Programm"


                        } //for

                        l_index = 0;
                        // True only if all four steps stored a value and no stop was raised. Any
                        // break skips the assignment, so false is returned.
                        return l_ausführen_erfolgreich;

                    }


                    /// <summary>
                    /// Lists the files the program needs, as relative paths without a drive. The
                    /// assemblies come first, then the UBL 2.1 schema files under common, the Cross
                    /// Industry Invoice and Factur-X schema files under zugferd, and the Firebird
                    /// client files under fb40x64. Backslashes are escaped, so each entry uses the
                    /// Windows path separator.
                    /// </summary>
                    private static List<string> pr_f_liste_erforderliche_programm_dateien_erstellen()
                    {
                        //ACHTUNG: Namen der Dateien müssen case sensitiv hinzugefügt werden
                        List<string> l_liste_erforderliche_programm_dateien = null;
                        l_liste_erforderliche_programm_dateien = null;
                        l_liste_erforderliche_programm_dateien = new List<string>();

                        // These four DLLs are listed by file name only, with no folder part.
                        l_liste_erforderliche_programm_dateien.Add("FirebirdSql.Data.FirebirdClient.dll");
                        l_liste_erforderliche_programm_dateien.Add("Microsoft.Win32.Registry.dll");
                        l_liste_erforderliche_programm_dateien.Add("PdfSharp.dll");
                        l_liste_erforderliche_programm_dateien.Add("s2industries.ZUGFeRD.dll");

                        // Schema files of the UBL 2.1 invoice standard, one entry per file, all
                        // under the common folder.
                        l_liste_erforderliche_programm_dateien.Add("common\\CCTS_CCT_SchemaModule-2.1.xsd");
                        l_liste_erforderliche_programm_dateien.Add("common\\UBL-CommonAggregateComponents-2.1.xsd");
                        l_liste_erforderliche_programm_dateien.Add("common\\UBL-CommonBasicComponents-2.1.xsd");
                        l_liste_erforderliche_programm_dateien.Add("common\\UBL-CommonExtensionComponents-2.1.xsd");
                        l_liste_erforderliche_programm_dateien.Add("common\\UBL-CommonSignatureComponents-2.1.xsd");
                        l_liste_erforderliche_programm_dateien.Add("common\\UBL-CoreComponentParameters-2.1.xsd");
                        l_liste_erforderliche_programm_dateien.Add("common\\UBL-ExtensionContentDataType-2.1.xsd");
                        l_liste_erforderliche_programm_dateien.Add("common\\UBL-Invoice-2.1.xsd");
                        l_liste_erforderliche_programm_dateien.Add("common\\UBL-QualifiedDataTypes-2.1.xsd");
                        l_liste_erforderliche_programm_dateien.Add("common\\UBL-SignatureAggregateComponents-2.1.xsd");
                        l_liste_erforderliche_programm_dateien.Add("common\\UBL-SignatureBasicComponents-2.1.xsd");
                        l_liste_erforderliche_programm_dateien.Add("common\\UBL-UnqualifiedDataTypes-2.1.xsd");
                        l_liste_erforderliche_programm_dateien.Add("common\\UBL-XAdESv132-2.1.xsd");
                        l_liste_erforderliche_programm_dateien.Add("common\\UBL-XAdESv141-2.1.xsd");
                        l_liste_erforderliche_programm_dateien.Add("common\\UBL-xmldsig-core-schema-2.1.xsd");
                        l_liste_erforderliche_programm_dateien.Add("common\\UBL-xmldsig-core-schema-2.1_org.xsd");

                        // Schema files for Cross Industry Invoice D22B and its code lists. The
                        // long names must be kept exactly as written, character for character.
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B.xsd");
                        // The spaces around the hyphen are part of this listed name, unlike in the
                        // entry that follows.
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_EDIFICAS - EU_AccountingAccountType_D11A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_EDIFICAS-EU_AccountingAmountType_D11A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_ISO_ISO3AlphaCurrencyCode_2012-08-31.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_ActionCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_AddressType_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_AdjustmentReasonDescriptionCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_AllowanceChargeIdentificationCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_AllowanceChargeReasonCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_AutomaticDataCaptureMethodCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_CargoOperationalCategoryCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_CargoTypeCode_1996Rev2Final.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_CommodityIdentificationCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_CommunicationMeansTypeCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_ContactFunctionCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DangerousGoodsPackingCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DangerousGoodsRegulationCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DateOnlyFormatCode_D21B.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DeliveryTermsCode_2020.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DeliveryTermsFunctionCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DimensionTypeCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DocumentNameCode_Accounting_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DocumentNameCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DocumentStatusCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DutyorTaxorFeeCategoryCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DutyTaxFeeTypeCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_EventTimeReferenceCodePaymentTermsEvent_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_EventTimeReferenceCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_FreightChargeQuantityUnitBasisCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_FreightChargeTariffCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_GoodsTypeCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_GoodsTypeExtensionCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_LocationFunctionCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_MeasurementUnitCommonCodeLinear_4.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_MeasurementUnitCommonCodeVolume_4.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_MeasurementUnitCommonCodeWeight_4.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_MessageFunctionCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PackageTypeCode_2006.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PackagingMarkingCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PartyRoleCode_ChargePaying_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PartyRoleCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PaymentGuaranteeMeansCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PaymentMeansChannelCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PaymentMeansCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PaymentTermsTypeCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PriceTypeCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_ReferenceTypeCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_SealConditionCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_SealingPartyRoleCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_StatusCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_StatusDescriptionCode_AccountingDebitCredit_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_TimeOnlyFormatCode_D21B.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_TimePointFormatCode_D21B.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_TransportEquipmentCategoryCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_TransportEquipmentFullnessCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_TransportMeansTypeCode_2007.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_TransportModeCode_2.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_TransportMovementStageCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_TransportPaymentArrangementCode_D22A.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_data_standard_QualifiedDataType_100.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_data_standard_ReusableAggregateBusinessInformationEntity_100.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_data_standard_UnqualifiedDataType_100.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_identifierlist_standard_ISO_ISOTwo-letterCountryCode_SecondEdition2006.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_identifierlist_standard_UNECE_FreightCostCode_4.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_identifierlist_standard_UNECE_PaymentTermsDescriptionIdentifier_D22A.xsd");
                        // Three Factur-X EXTENDED schema files complete the zugferd entries.
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\Factur-X_1.0.07_EXTENDED_urn_un_unece_uncefact_data_standard_QualifiedDataType_100.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\Factur-X_1.0.07_EXTENDED_urn_un_unece_uncefact_data_standard_ReusableAggregateBusinessInformationEntity_100.xsd");
                        l_liste_erforderliche_programm_dateien.Add("zugferd\\Factur-X_1.0.07_EXTENDED_urn_un_unece_uncefact_data_standard_UnqualifiedDataType_100.xsd");

                        // Firebird client files, including the intl and plugins subfolders, so
                        // some of these entries carry two folder levels.
                        l_liste_erforderliche_programm_dateien.Add("fb40x64\\fbclient.dll");
                        l_liste_erforderliche_programm_dateien.Add("fb40x64\\ib_util.dll");
                        l_liste_erforderliche_programm_dateien.Add("fb40x64\\intl\\fbintl.conf");
                        l_liste_erforderliche_programm_dateien.Add("fb40x64\\intl\\fbintl.dll");
                        l_liste_erforderliche_programm_dateien.Add("fb40x64\\plugins\\engine13.dll");

                        return l_liste_erforderliche_programm_dateien;
                    }


                    /// <summary>
                    /// Returns the six settings key names in a fixed order. The Stop and Try keys
                    /// each come as an Anzeigen and a Schreiben pair. p_f_listen_erstellen stores
                    /// this list in p_liste_ini_parameter as its second step.
                    /// </summary>
                    private static List<string> pr_f_liste_ini_parameter_erstellen()
                    {
                        List<string> l_liste_ini_parameter = null;
                        l_liste_ini_parameter = null;
                        l_liste_ini_parameter = new List<string>();

                        //========

                        l_liste_ini_parameter.Add("AdminMode");
                        l_liste_ini_parameter.Add("DebugMode");

                        l_liste_ini_parameter.Add("StopMeldungAnzeigen");
                        l_liste_ini_parameter.Add("StopMeldungSchreiben");

                        l_liste_ini_parameter.Add("TryMeldungAnzeigen");
                        l_liste_ini_parameter.Add("TryMeldungSchreiben");

                        return l_liste_ini_parameter;
                    }

                    /// <summary>
                    /// Returns the accepted command options ? and h as bare names, without any
                    /// leading slash or dash. p_f_listen_erstellen stores them as its third step.
                    /// </summary>
                    private static List<string> pr_f_liste_programm_optionen_erstellen()
                    {
                        List<string> l_liste_programm_optionen = null;
                        l_liste_programm_optionen = null;
                        l_liste_programm_optionen = new List<string>();

                        //========

                        l_liste_programm_optionen.Add("?");
                        l_liste_programm_optionen.Add("h");

                        return l_liste_programm_optionen;
                    }

                #endregion "f"

                //---------

                #region "p"

                    internal static DataTable p_f_dt_ini_parameter_erstellen()
                    {
                        //---------

                        DataTable l_dt_ini_parameter = null;
                        // Creates the empty settings table with a string name column and an object
                        // value column, so a value of any type can be stored per key. The table is
                        // created before the try, so even when adding a column fails, a non-null,
                        // partly built table is returned, and the failure shows only in p_stop.
                        int l_try = 0;
                        l_dt_ini_parameter = null;

                        //========

                        l_dt_ini_parameter = new DataTable();

                        //---

                        try
                        {
                            l_try++;

                            l_dt_ini_parameter.Columns.Add("name", typeof(string));
                            l_dt_ini_parameter.Columns.Add("wert", typeof(object));
                        }
                        catch (System.Exception l_exception)
                        {
                            // The result of cls_try.p_f_err becomes p_stop, which
                            // p_f_listen_erstellen reads right after calling this method.
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_exception, false, true, false, string.Format("{0}", l_try));
                        }

                        //========

                        return l_dt_ini_parameter;
                    }

                #endregion "p"

                //---------

            #endregion "internal"

        #endregion "Methoden"


        #region "Konstruktors"

                /// <summary>
                /// Konstruktor: Zuweisung der Startwerte
                /// </summary>
                public cls_listen()
                {

                }

        #endregion "Konstruktors"

    }
}

/*
 * Assembles, on every call, a new list of relative Windows paths naming the files the application
 * expects under its install folder. The one method fills the list in a fixed order: managed
 * libraries first, then the invoice XML schemas, then, unless cls_statics.p_eigenschaften.p_lite
 * is true, the fb40x64 database server folder with its runtime, tools, documents, samples and SDK
 * files. A loop whose body runs exactly once wraps the filling, so that one break can end it right
 * after the schemas. The method keeps no state between calls and reads only that one flag.
 */
namespace pelronor
{
    using System.Collections.Generic;


    partial class cls_listen
    {
        /// <summary>
        /// Liefert eine Liste der für den Betrieb der Anwendung erforderlichen Programmdateien.
        /// Die Rückgabe der Dateipfade erfolgt als relative Pfade zum Anwendungsstammverzeichnis.
        /// </summary>
        /// <returns>Die erforderlichen Programmdateien als relative Pfade zum Stammverzeichnis der Anwendung.</returns>
        static private List<string>
            pr_f_liste_erstellen_erforderliche_programm_dateien_v2()
        {
            #region dekla

            // Starts as null through default and only receives a list inside the loop body. That
            // body always runs at least once, because the two counters below start equal, so the
            // return never hands back null. Each call creates its own list, so a caller may add,
            // remove or sort entries without touching the list another call returned.
            List<string>
                ds_programm_dateien = default;

            // These two byte counters drive the run-once loop: ib_01 is the fixed value and ib_02
            // is the counter compared against it. A byte is wide enough because the counter only
            // ever goes from 1 to 2; it never comes near 255, where an increment would wrap back
            // to 0.
            byte
                ib_01 = default,
                ib_02 = default;

            #endregion
            #region init

            // Both counters must hold the same value here, because the loop condition is an
            // equality test. If they started different, the body would never run,
            // ds_programm_dateien would stay null and the method would return null instead of a
            // list.
            ib_01 = 1;
            // The increment at the end of the first pass moves ib_02 from this 1 to 2. That breaks
            // the equality with ib_01, so there is never a second pass and no entry is ever added
            // twice by repeating the body.
            ib_02 = 1;

            #endregion
            #region verarbeitung

            // Trace: the first check compares 1 == 1, the body runs, then ib_02++ makes the
            // counter 2; the next check, 2 == 1, fails and the loop ends. The body therefore runs
            // exactly once. Its effect here is to give the lite check further down a break target
            // that skips every remaining Add while still reaching the shared return below. A break
            // leaves before the increment, so ib_02 then stays 1, and nothing after the loop
            // compares it.
            for (; ib_02 == ib_01; ib_02++)
            {
                #region liste_erstellen

                // Dropping any earlier reference and creating the list here means the body always
                // starts from an empty list; with the single pass this simply creates the one
                // result. No capacity is given, so the list grows by doubling its internal array
                // as the several hundred Add calls below run, and it keeps every entry in the
                // order it was added.
                ds_programm_dateien = null;
                ds_programm_dateien = new List<string>();

                #region bits_base

                // These managed libraries sit directly in the install folder, so their paths have
                // no folder part. They include the Firebird ADO.NET client, PdfSharp and the
                // ZUGFeRD library. The managed Firebird client listed here is a separate file from
                // the native fbclient.dll in the server folder further down. All five entries come
                // first and appear in both editions, so the first five items of the result are the
                // same whatever the lite flag says.
                ds_programm_dateien.Add("Microsoft.Win32.Registry.dll");
                ds_programm_dateien.Add("s2industries.ZUGFeRD.dll");
                ds_programm_dateien.Add("bits_controls.dll");
                ds_programm_dateien.Add("FirebirdSql.Data.FirebirdClient.dll");
                ds_programm_dateien.Add("PdfSharp.dll");

                #endregion

                #region zugferd

                // The common folder holds the UBL 2.1 schema set: the Invoice schema together with
                // the aggregate, basic, extension and signature component schemas, the qualified
                // and unqualified data-type schemas and the XAdES and xmldsig signature schemas.
                // The separators are escaped backslashes, so each string holds a single backslash
                // and forms a Windows path once joined to the install folder; nothing in this
                // method converts separators for another platform.
                ds_programm_dateien.Add("common\\CCTS_CCT_SchemaModule-2.1.xsd");
                ds_programm_dateien.Add("common\\UBL-CommonAggregateComponents-2.1.xsd");
                ds_programm_dateien.Add("common\\UBL-CommonBasicComponents-2.1.xsd");
                ds_programm_dateien.Add("common\\UBL-CommonExtensionComponents-2.1.xsd");
                ds_programm_dateien.Add("common\\UBL-CommonSignatureComponents-2.1.xsd");
                ds_programm_dateien.Add("common\\UBL-CoreComponentParameters-2.1.xsd");
                ds_programm_dateien.Add("common\\UBL-ExtensionContentDataType-2.1.xsd");
                ds_programm_dateien.Add("common\\UBL-Invoice-2.1.xsd");
                ds_programm_dateien.Add("common\\UBL-QualifiedDataTypes-2.1.xsd");
                ds_programm_dateien.Add("common\\UBL-SignatureAggregateComponents-2.1.xsd");
                ds_programm_dateien.Add("common\\UBL-SignatureBasicComponents-2.1.xsd");
                ds_programm_dateien.Add("common\\UBL-UnqualifiedDataTypes-2.1.xsd");
                ds_programm_dateien.Add("common\\UBL-XAdESv132-2.1.xsd");
                ds_programm_dateien.Add("common\\UBL-XAdESv141-2.1.xsd");
                ds_programm_dateien.Add("common\\UBL-xmldsig-core-schema-2.1.xsd");
                ds_programm_dateien.Add("common\\UBL-xmldsig-core-schema-2.1_org.xsd");
                // The zugferd folder holds the Cross Industry Invoice schema for the 100pD22B
                // release, followed by one file for each code list, data-type module and
                // identifier list in that set. Every one of these names begins with the same long
                // prefix, which keeps the set together in a directory listing and separates it
                // from the Factur-X files that share this folder. The code-list entries are
                // grouped here by the word after UNECE or ISO in their names.
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_EDIFICAS-EU_AccountingAccountType_D11A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_EDIFICAS-EU_AccountingAmountType_D11A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_ISO_ISO3AlphaCurrencyCode_2012-08-31.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_ActionCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_AddressType_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_AdjustmentReasonDescriptionCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_AllowanceChargeIdentificationCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_AllowanceChargeReasonCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_AutomaticDataCaptureMethodCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_CargoOperationalCategoryCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_CargoTypeCode_1996Rev2Final.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_CommodityIdentificationCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_CommunicationMeansTypeCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_ContactFunctionCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DangerousGoodsPackingCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DangerousGoodsRegulationCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DateOnlyFormatCode_D21B.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DeliveryTermsCode_2020.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DeliveryTermsFunctionCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DimensionTypeCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DocumentNameCode_Accounting_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DocumentNameCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DocumentStatusCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DutyorTaxorFeeCategoryCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DutyTaxFeeTypeCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_EventTimeReferenceCodePaymentTermsEvent_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_EventTimeReferenceCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_FreightChargeQuantityUnitBasisCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_FreightChargeTariffCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_GoodsTypeCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_GoodsTypeExtensionCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_LocationFunctionCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_MeasurementUnitCommonCodeLinear_4.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_MeasurementUnitCommonCodeVolume_4.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_MeasurementUnitCommonCodeWeight_4.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_MessageFunctionCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PackageTypeCode_2006.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PackagingMarkingCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PartyRoleCode_ChargePaying_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PartyRoleCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PaymentGuaranteeMeansCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PaymentMeansChannelCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PaymentMeansCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PaymentTermsTypeCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PriceTypeCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_ReferenceTypeCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_SealConditionCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_SealingPartyRoleCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_StatusCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_StatusDescriptionCode_AccountingDebitCredit_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_TimeOnlyFormatCode_D21B.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_TimePointFormatCode_D21B.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_TransportEquipmentCategoryCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_TransportEquipmentFullnessCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_TransportMeansTypeCode_2007.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_TransportModeCode_2.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_TransportMovementStageCode_D22A.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_TransportPaymentArrangementCode_D22A.xsd");
                // The three data-standard modules of the Cross Industry Invoice set follow the
                // code lists: qualified data types, the reusable aggregate business information
                // entity and unqualified data types. After them come the identifier lists, for
                // two-letter country codes, freight cost codes and payment-terms descriptions,
                // which close this schema set.
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_data_standard_QualifiedDataType_100.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_data_standard_ReusableAggregateBusinessInformationEntity_100.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_data_standard_UnqualifiedDataType_100.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_identifierlist_standard_ISO_ISOTwo-letterCountryCode_SecondEdition2006.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_identifierlist_standard_UNECE_FreightCostCode_4.xsd");
                ds_programm_dateien.Add("zugferd\\CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_identifierlist_standard_UNECE_PaymentTermsDescriptionIdentifier_D22A.xsd");
                // A second set of three modules, with the same data-type and aggregate names,
                // carries the Factur-X EXTENDED prefix instead. Both sets live in the same zugferd
                // folder. Only the differing prefixes keep the like-named modules of the two sets
                // apart, so a file for one set can never overwrite its counterpart from the other.
                ds_programm_dateien.Add("zugferd\\Factur-X_1.0.07_EXTENDED_urn_un_unece_uncefact_data_standard_QualifiedDataType_100.xsd");
                ds_programm_dateien.Add("zugferd\\Factur-X_1.0.07_EXTENDED_urn_un_unece_uncefact_data_standard_ReusableAggregateBusinessInformationEntity_100.xsd");
                ds_programm_dateien.Add("zugferd\\Factur-X_1.0.07_EXTENDED_urn_un_unece_uncefact_data_standard_UnqualifiedDataType_100.xsd");

                #endregion

                // Everything above is shared by both editions. When the lite flag is true, break
                // leaves the run-once loop here. The result then holds 89 entries, the 5 libraries
                // and the 84 schema files, and no fb40x64 path at all. The flag is read once per
                // call, so a change to it shows in the next call's list. When the flag is false,
                // control falls through and the server files are appended after the schemas, so
                // the shared entries stay at the front in both editions.
                if (cls_statics.p_eigenschaften.p_lite)
                {
                    // Because break jumps past the loop's increment, the condition is not
                    // evaluated again; control goes straight to the statements after the loop's
                    // closing brace.
                    break;
                }

                #region fb40x64

                #region basisverz

                // These are the native client library and its utility library at the top of the
                // server folder. The same two paths are added again in the group of further files
                // below, and List<string>.Add never checks for an existing entry. In the full
                // edition the result therefore holds each of these names twice, and its Count is
                // larger than the number of distinct files it names.
                ds_programm_dateien.Add("fb40x64\\fbclient.dll");
                ds_programm_dateien.Add("fb40x64\\ib_util.dll");

                #endregion

                #region intl

                // This is the character-set configuration and its library under intl. The same two
                // paths are added again in the second intl group near the end, so each appears
                // twice in the full list.
                ds_programm_dateien.Add("fb40x64\\intl\\fbintl.conf");
                ds_programm_dateien.Add("fb40x64\\intl\\fbintl.dll");

                #endregion

                #region plugins

                // This is the engine plugin. The path is added a second time in the later plugins
                // group, so it too appears twice in the full list.
                ds_programm_dateien.Add("fb40x64\\plugins\\engine13.dll");

                #endregion

                #region weitere dateien

                // These are the top-level contents of the server folder. They include the
                // configuration files (databases.conf, firebird.conf, fbtrace.conf, plugins.conf,
                // replication.conf), the server and guard executables, and the command-line tools
                // for backup, repair, user administration, statistics, tracing and interactive
                // SQL. Also listed are the service install and uninstall batch files, the client
                // and service installers, the message file, the licence and readme texts, the
                // security database, the C++ runtime DLLs, the ICU data and libraries, and zlib,
                // all expected directly beside the executables.
                ds_programm_dateien.Add("fb40x64\\databases.conf");
                // This is the second occurrence of fbclient.dll; the first was added at the very
                // start of the server block.
                ds_programm_dateien.Add("fb40x64\\fbclient.dll");
                ds_programm_dateien.Add("fb40x64\\fbguard.exe");
                ds_programm_dateien.Add("fb40x64\\fbsvcmgr.exe");
                ds_programm_dateien.Add("fb40x64\\fbtrace.conf");
                ds_programm_dateien.Add("fb40x64\\fbtracemgr.exe");
                ds_programm_dateien.Add("fb40x64\\fb_lock_print.exe");
                ds_programm_dateien.Add("fb40x64\\firebird.conf");
                ds_programm_dateien.Add("fb40x64\\firebird.exe");
                ds_programm_dateien.Add("fb40x64\\firebird.msg");
                ds_programm_dateien.Add("fb40x64\\gbak.exe");
                ds_programm_dateien.Add("fb40x64\\gfix.exe");
                ds_programm_dateien.Add("fb40x64\\gpre.exe");
                ds_programm_dateien.Add("fb40x64\\gsec.exe");
                ds_programm_dateien.Add("fb40x64\\gsplit.exe");
                ds_programm_dateien.Add("fb40x64\\gstat.exe");
                // This is the second occurrence of ib_util.dll, also first added at the start of
                // the server block.
                ds_programm_dateien.Add("fb40x64\\ib_util.dll");
                ds_programm_dateien.Add("fb40x64\\icudt63.dll");
                ds_programm_dateien.Add("fb40x64\\icudt63l.dat");
                ds_programm_dateien.Add("fb40x64\\icuin63.dll");
                ds_programm_dateien.Add("fb40x64\\icuuc63.dll");
                ds_programm_dateien.Add("fb40x64\\IDPLicense.txt");
                ds_programm_dateien.Add("fb40x64\\install_service.bat");
                ds_programm_dateien.Add("fb40x64\\instclient.exe");
                ds_programm_dateien.Add("fb40x64\\instreg.exe");
                ds_programm_dateien.Add("fb40x64\\instsvc.exe");
                ds_programm_dateien.Add("fb40x64\\IPLicense.txt");
                ds_programm_dateien.Add("fb40x64\\isql.exe");
                ds_programm_dateien.Add("fb40x64\\msvcp140.dll");
                ds_programm_dateien.Add("fb40x64\\nbackup.exe");
                ds_programm_dateien.Add("fb40x64\\plugins.conf");
                ds_programm_dateien.Add("fb40x64\\qli.exe");
                ds_programm_dateien.Add("fb40x64\\Readme.txt");
                ds_programm_dateien.Add("fb40x64\\replication.conf");
                // The security database is a data file listed like every other path; this list
                // records only names, not whether a file is a program, a setting or data.
                ds_programm_dateien.Add("fb40x64\\security4.fdb");
                ds_programm_dateien.Add("fb40x64\\uninstall_service.bat");
                ds_programm_dateien.Add("fb40x64\\vcruntime140.dll");
                ds_programm_dateien.Add("fb40x64\\zlib1.dll");

                #endregion

                #region dokumentation

                // This is the documentation shipped with the server: release notes, a changelog,
                // installation guides and one README per feature or tool. Nothing shown here opens
                // these files, yet they are returned in the same list as the executables, with no
                // marker to set them apart from runtime files.
                ds_programm_dateien.Add("fb40x64\\doc\\ambiguity.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\CHANGELOG.md");
                ds_programm_dateien.Add("fb40x64\\doc\\Firebird_v4.0.5.ReleaseNotes.pdf");
                ds_programm_dateien.Add("fb40x64\\doc\\installation_scripted.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\install_windows_manually.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\ods11-index-structure.html");
                ds_programm_dateien.Add("fb40x64\\doc\\README.build.macosx.md");
                ds_programm_dateien.Add("fb40x64\\doc\\README.build.posix.html");
                ds_programm_dateien.Add("fb40x64\\doc\\README.connection_strings.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\README.connection_string_charset.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\README.DiskSpaceAllocation.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\README.external_routines.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\README.fbsvcmgr.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\README.fb_cancel_operation.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\README.fb_shutdown.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\README.garbage_collector.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\README.gbak.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\README.incompatibilities.3to4.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\README.incompatibilities.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\README.instsvc.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\README.intl.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\README.IPv6.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\README.isql_enhancements.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\README.md");
                ds_programm_dateien.Add("fb40x64\\doc\\README.modern_cpp.md");
                ds_programm_dateien.Add("fb40x64\\doc\\README.monitoring_tables.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\README.NTSecurity.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\README.online_validation.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\README.Optimizer.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\README.performance_monitoring.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\README.plugins.html");
                ds_programm_dateien.Add("fb40x64\\doc\\README.providers.html");
                ds_programm_dateien.Add("fb40x64\\doc\\README.raw_devices.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\README.read_consistency.md");
                ds_programm_dateien.Add("fb40x64\\doc\\README.read_password_from_file.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\README.replication.md");
                ds_programm_dateien.Add("fb40x64\\doc\\README.SecureRemotePassword.html");
                ds_programm_dateien.Add("fb40x64\\doc\\README.security_database.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\README.services_extension.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\README.session_idle_timeouts.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\README.sha1.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\README.statement_timeouts.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\README.superclassic.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\README.trace_services.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\README.transaction_at_snapshot.md");
                ds_programm_dateien.Add("fb40x64\\doc\\README.trusted_authentication.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\README.Win32LibraryInstallation.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\README.Win9X_NT_embedding.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\README.wire.compression.html");
                ds_programm_dateien.Add("fb40x64\\doc\\README.xnet.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\Using_OO_API.html");

                #endregion

                #region doku sql.extensions

                // The sql.extensions subfolder under doc adds one document per SQL language
                // extension, two folder levels below fb40x64. Each string spells out the full
                // relative path, so every entry stands alone and needs no separate folder entry to
                // be listed first.
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.aggregate_filter.md");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.aggregate_tracking.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.alternate_string_quoting.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.autonomous_transactions.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.blob_append.md");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.builtin_functions.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.case.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.coalesce.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.column_type_psql.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.common_table_expressions.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.context_variables.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.context_variables2.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.cumulative_roles.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.current_time.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.cursors.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.cursor_variables.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.data_types.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.data_type_results_of_aggregations.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.db_triggers.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.ddl.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.ddl_access.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.ddl_triggers.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.default_parameters.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.derived_tables.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.distinct.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.domains_psql.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.exception_handling.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.execute_block.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.execute_statement.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.execute_statement2.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.explicit_locks.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.expression_indices.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.external_connections_pool.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.floating_point_types.md");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.global_temporary_tables.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.hex_literals.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.identity_columns.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.iif.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.isc_info_xxx.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.joins.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.keywords.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.leave_labels.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.length.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.linger.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.list.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.management_statements_psql.md");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.mapping.html");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.merge.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.nullif.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.null_value.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.offset_fetch.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.order_by_expressions_nulls.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.packages.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.plan.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.PSQL_stack_trace.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.regr_functions.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.returning.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.rows.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.savepoints.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.scrollable_cursors.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.select_expressions.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.sequence_generators.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.set_bind.md");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.set_role.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.set_transaction.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.similar_to.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.sql_security.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.statistical_functions.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.subroutines.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.substring_similar.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.time_zone.md");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.trim.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.universal_triggers.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.update_or_insert.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.user_management.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.view_updates.txt");
                ds_programm_dateien.Add("fb40x64\\doc\\sql.extensions\\README.window_functions.md");

                #endregion

                #region examples

                // Sample sources begin here: a CMake build file, a C source and a readme at the
                // examples root. After them come one group per sample subfolder, with all paths
                // still relative to the install folder, never to fb40x64.
                ds_programm_dateien.Add("fb40x64\\examples\\CMakeLists.txt");
                ds_programm_dateien.Add("fb40x64\\examples\\functions.c");
                ds_programm_dateien.Add("fb40x64\\examples\\readme.txt");

                #endregion

                #region example api

                // These are the C samples for the classic API. They follow ordinal name order,
                // which is why api10 through api16t come before api2: the character '1' sorts
                // before '2'. Besides the C sources, api9f brings its module definition and two
                // SQL scripts, and winevent brings a .def and a .rc file.
                ds_programm_dateien.Add("fb40x64\\examples\\api\\api1.c");
                ds_programm_dateien.Add("fb40x64\\examples\\api\\api10.c");
                ds_programm_dateien.Add("fb40x64\\examples\\api\\api11.c");
                ds_programm_dateien.Add("fb40x64\\examples\\api\\api12.c");
                ds_programm_dateien.Add("fb40x64\\examples\\api\\api13.c");
                ds_programm_dateien.Add("fb40x64\\examples\\api\\api14.e");
                ds_programm_dateien.Add("fb40x64\\examples\\api\\api15.c");
                ds_programm_dateien.Add("fb40x64\\examples\\api\\api16.c");
                ds_programm_dateien.Add("fb40x64\\examples\\api\\api16t.c");
                ds_programm_dateien.Add("fb40x64\\examples\\api\\api2.c");
                ds_programm_dateien.Add("fb40x64\\examples\\api\\api3.c");
                ds_programm_dateien.Add("fb40x64\\examples\\api\\api4.c");
                ds_programm_dateien.Add("fb40x64\\examples\\api\\api5.c");
                ds_programm_dateien.Add("fb40x64\\examples\\api\\api6.c");
                ds_programm_dateien.Add("fb40x64\\examples\\api\\api7.c");
                ds_programm_dateien.Add("fb40x64\\examples\\api\\api8.c");
                ds_programm_dateien.Add("fb40x64\\examples\\api\\api9.c");
                ds_programm_dateien.Add("fb40x64\\examples\\api\\api9f.c");
                ds_programm_dateien.Add("fb40x64\\examples\\api\\api9f.def");
                ds_programm_dateien.Add("fb40x64\\examples\\api\\api9f.sql");
                ds_programm_dateien.Add("fb40x64\\examples\\api\\api9fdrop.sql");
                ds_programm_dateien.Add("fb40x64\\examples\\api\\apifull.c");
                ds_programm_dateien.Add("fb40x64\\examples\\api\\example.def");
                ds_programm_dateien.Add("fb40x64\\examples\\api\\winevent.c");
                ds_programm_dateien.Add("fb40x64\\examples\\api\\winevent.def");
                ds_programm_dateien.Add("fb40x64\\examples\\api\\winevent.rc");

                #endregion

                #region build_win32

                // These batch files build and clean the samples, one make_ and one clean_ file
                // each for all, api, dyn, stat and udf, plus setenvvar.bat. Each pair is listed
                // under clean_ first and make_ second because of alphabetical order.
                ds_programm_dateien.Add("fb40x64\\examples\\build_win32\\clean_all.bat");
                ds_programm_dateien.Add("fb40x64\\examples\\build_win32\\clean_api.bat");
                ds_programm_dateien.Add("fb40x64\\examples\\build_win32\\clean_dyn.bat");
                ds_programm_dateien.Add("fb40x64\\examples\\build_win32\\clean_stat.bat");
                ds_programm_dateien.Add("fb40x64\\examples\\build_win32\\clean_udf.bat");
                ds_programm_dateien.Add("fb40x64\\examples\\build_win32\\make_all.bat");
                ds_programm_dateien.Add("fb40x64\\examples\\build_win32\\make_api.bat");
                ds_programm_dateien.Add("fb40x64\\examples\\build_win32\\make_dyn.bat");
                ds_programm_dateien.Add("fb40x64\\examples\\build_win32\\make_stat.bat");
                ds_programm_dateien.Add("fb40x64\\examples\\build_win32\\make_udf.bat");
                ds_programm_dateien.Add("fb40x64\\examples\\build_win32\\setenvvar.bat");

                #endregion

                #region dbcrypt

                // This is the database-encryption sample: C++ and Pascal sources, two sample
                // configuration files, a readme and a msvc folder of project files. Each .vcxproj
                // entry is followed by its .filters file, and the MSVC14 and MSVC15 sets are
                // listed side by side.
                ds_programm_dateien.Add("fb40x64\\examples\\dbcrypt\\CryptApplication.cpp");
                ds_programm_dateien.Add("fb40x64\\examples\\dbcrypt\\cryptDb.pas");
                ds_programm_dateien.Add("fb40x64\\examples\\dbcrypt\\CryptKeyHolder.cpp");
                ds_programm_dateien.Add("fb40x64\\examples\\dbcrypt\\DbCrypt.cpp");
                ds_programm_dateien.Add("fb40x64\\examples\\dbcrypt\\fbSampleDbCrypt.conf");
                ds_programm_dateien.Add("fb40x64\\examples\\dbcrypt\\fbSampleKeyHolder.conf");
                ds_programm_dateien.Add("fb40x64\\examples\\dbcrypt\\ReadMe.txt");
                ds_programm_dateien.Add("fb40x64\\examples\\dbcrypt\\msvc\\DbCryptApp_MSVC14.vcxproj");
                ds_programm_dateien.Add("fb40x64\\examples\\dbcrypt\\msvc\\DbCryptApp_MSVC14.vcxproj.filters");
                ds_programm_dateien.Add("fb40x64\\examples\\dbcrypt\\msvc\\DbCryptApp_MSVC15.vcxproj");
                ds_programm_dateien.Add("fb40x64\\examples\\dbcrypt\\msvc\\DbCryptApp_MSVC15.vcxproj.filters");
                ds_programm_dateien.Add("fb40x64\\examples\\dbcrypt\\msvc\\DbCrypt_MSVC14.sln");
                ds_programm_dateien.Add("fb40x64\\examples\\dbcrypt\\msvc\\DbCrypt_MSVC14.vcxproj");
                ds_programm_dateien.Add("fb40x64\\examples\\dbcrypt\\msvc\\DbCrypt_MSVC14.vcxproj.filters");
                ds_programm_dateien.Add("fb40x64\\examples\\dbcrypt\\msvc\\DbCrypt_MSVC15.sln");
                ds_programm_dateien.Add("fb40x64\\examples\\dbcrypt\\msvc\\DbCrypt_MSVC15.vcxproj");
                ds_programm_dateien.Add("fb40x64\\examples\\dbcrypt\\msvc\\DbCrypt_MSVC15.vcxproj.filters");
                ds_programm_dateien.Add("fb40x64\\examples\\dbcrypt\\msvc\\KeyHolder_MSVC14.vcxproj");
                ds_programm_dateien.Add("fb40x64\\examples\\dbcrypt\\msvc\\KeyHolder_MSVC14.vcxproj.filters");
                ds_programm_dateien.Add("fb40x64\\examples\\dbcrypt\\msvc\\KeyHolder_MSVC15.vcxproj");
                ds_programm_dateien.Add("fb40x64\\examples\\dbcrypt\\msvc\\KeyHolder_MSVC15.vcxproj.filters");

                #endregion

                #region empbuild

                // This is the employee sample: a SQL script and a complete database file. The
                // database is the only data file among the example sources.
                ds_programm_dateien.Add("fb40x64\\examples\\empbuild\\employe2.sql");
                ds_programm_dateien.Add("fb40x64\\examples\\empbuild\\employee.fdb");

                #endregion

                #region extauth

                // This is the external-authentication sample: C++ sources, a header, a Makefile
                // and, under msvc, solution and project files for both the plugin and its key
                // generator, in MSVC14 and MSVC15 sets.
                ds_programm_dateien.Add("fb40x64\\examples\\extauth\\ExtAuth.cpp");
                ds_programm_dateien.Add("fb40x64\\examples\\extauth\\keygen.cpp");
                ds_programm_dateien.Add("fb40x64\\examples\\extauth\\Makefile");
                ds_programm_dateien.Add("fb40x64\\examples\\extauth\\TcWrapper.cpp");
                ds_programm_dateien.Add("fb40x64\\examples\\extauth\\TcWrapper.h");
                ds_programm_dateien.Add("fb40x64\\examples\\extauth\\msvc\\ExtAuth_MSVC14.sln");
                ds_programm_dateien.Add("fb40x64\\examples\\extauth\\msvc\\ExtAuth_MSVC14.vcxproj");
                ds_programm_dateien.Add("fb40x64\\examples\\extauth\\msvc\\ExtAuth_MSVC14.vcxproj.filters");
                ds_programm_dateien.Add("fb40x64\\examples\\extauth\\msvc\\ExtAuth_MSVC15.sln");
                ds_programm_dateien.Add("fb40x64\\examples\\extauth\\msvc\\ExtAuth_MSVC15.vcxproj");
                ds_programm_dateien.Add("fb40x64\\examples\\extauth\\msvc\\ExtAuth_MSVC15.vcxproj.filters");
                ds_programm_dateien.Add("fb40x64\\examples\\extauth\\msvc\\KeyGen_MSVC14.vcxproj");
                ds_programm_dateien.Add("fb40x64\\examples\\extauth\\msvc\\KeyGen_MSVC14.vcxproj.filters");
                ds_programm_dateien.Add("fb40x64\\examples\\extauth\\msvc\\KeyGen_MSVC15.vcxproj");
                ds_programm_dateien.Add("fb40x64\\examples\\extauth\\msvc\\KeyGen_MSVC15.vcxproj.filters");

                #endregion

                #region include

                // These headers are shared by the samples and sit under examples\include. They are
                // distinct from the SDK headers under fb40x64\include listed later, so a folder
                // named include occurs at two depths in the list.
                ds_programm_dateien.Add("fb40x64\\examples\\include\\align.h");
                ds_programm_dateien.Add("fb40x64\\examples\\include\\example.h");

                #endregion

                #region interfaces

                // These are numbered samples for the object-oriented interface API. The two-digit
                // prefixes keep them in step order from 01 to 14 under ordinal sorting. Only the
                // first sample also comes as a Pascal file, and the shared header closes the
                // group.
                ds_programm_dateien.Add("fb40x64\\examples\\interfaces\\01.create.cpp");
                ds_programm_dateien.Add("fb40x64\\examples\\interfaces\\01.create.pas");
                ds_programm_dateien.Add("fb40x64\\examples\\interfaces\\02.update.cpp");
                ds_programm_dateien.Add("fb40x64\\examples\\interfaces\\03.select.cpp");
                ds_programm_dateien.Add("fb40x64\\examples\\interfaces\\04.print_table.cpp");
                ds_programm_dateien.Add("fb40x64\\examples\\interfaces\\05.user_metadata.cpp");
                ds_programm_dateien.Add("fb40x64\\examples\\interfaces\\06.fb_message.cpp");
                ds_programm_dateien.Add("fb40x64\\examples\\interfaces\\07.blob.cpp");
                ds_programm_dateien.Add("fb40x64\\examples\\interfaces\\08.events.cpp");
                ds_programm_dateien.Add("fb40x64\\examples\\interfaces\\09.service.cpp");
                ds_programm_dateien.Add("fb40x64\\examples\\interfaces\\10.backup.cpp");
                ds_programm_dateien.Add("fb40x64\\examples\\interfaces\\11.batch.cpp");
                ds_programm_dateien.Add("fb40x64\\examples\\interfaces\\12.batch_isc.cpp");
                ds_programm_dateien.Add("fb40x64\\examples\\interfaces\\13.null_pk.cpp");
                ds_programm_dateien.Add("fb40x64\\examples\\interfaces\\14.restore.cpp");
                ds_programm_dateien.Add("fb40x64\\examples\\interfaces\\ifaceExamples.h");

                #endregion

                #region package

                // Three SQL scripts make up the package sample: body, header and test.
                ds_programm_dateien.Add("fb40x64\\examples\\package\\fbout-body.sql");
                ds_programm_dateien.Add("fb40x64\\examples\\package\\fbout-header.sql");
                ds_programm_dateien.Add("fb40x64\\examples\\package\\fbout-test.sql");

                #endregion

                #region prebuilt

                // These are ready-built binaries of the dbcrypt and extauth samples. The sample
                // plugin DLLs and their .conf files are listed under examples\prebuilt\plugins,
                // not under the fb40x64\plugins folder listed further down.
                ds_programm_dateien.Add("fb40x64\\examples\\prebuilt\\bin\\fbSampleDbCryptApp.exe");
                ds_programm_dateien.Add("fb40x64\\examples\\prebuilt\\bin\\fbSampleExtAuthKeygen.exe");
                ds_programm_dateien.Add("fb40x64\\examples\\prebuilt\\plugins\\fbSampleDbCrypt.conf");
                ds_programm_dateien.Add("fb40x64\\examples\\prebuilt\\plugins\\fbSampleDbCrypt.dll");
                ds_programm_dateien.Add("fb40x64\\examples\\prebuilt\\plugins\\fbSampleExtAuth.dll");
                ds_programm_dateien.Add("fb40x64\\examples\\prebuilt\\plugins\\fbSampleKeyHolder.conf");
                ds_programm_dateien.Add("fb40x64\\examples\\prebuilt\\plugins\\fbSampleKeyHolder.dll");

                #endregion

                #region example stat

                // These are embedded-SQL sample sources with the .e extension, the input format of
                // the gpre preprocessor listed among the server tools. As with the api group,
                // ordinal order puts stat10 through stat12t before stat2.
                ds_programm_dateien.Add("fb40x64\\examples\\stat\\stat1.e");
                ds_programm_dateien.Add("fb40x64\\examples\\stat\\stat10.e");
                ds_programm_dateien.Add("fb40x64\\examples\\stat\\stat11.e");
                ds_programm_dateien.Add("fb40x64\\examples\\stat\\stat12.e");
                ds_programm_dateien.Add("fb40x64\\examples\\stat\\stat12t.e");
                ds_programm_dateien.Add("fb40x64\\examples\\stat\\stat2.e");
                ds_programm_dateien.Add("fb40x64\\examples\\stat\\stat3.e");
                ds_programm_dateien.Add("fb40x64\\examples\\stat\\stat4.e");
                ds_programm_dateien.Add("fb40x64\\examples\\stat\\stat5.e");
                ds_programm_dateien.Add("fb40x64\\examples\\stat\\stat6.e");
                ds_programm_dateien.Add("fb40x64\\examples\\stat\\stat7.e");
                ds_programm_dateien.Add("fb40x64\\examples\\stat\\stat8.e");
                ds_programm_dateien.Add("fb40x64\\examples\\stat\\stat9.e");

                #endregion

                #region example udf

                // The UDF sample is a C library, its module definition and the SQL that goes with
                // it.
                ds_programm_dateien.Add("fb40x64\\examples\\udf\\udf.sql");
                ds_programm_dateien.Add("fb40x64\\examples\\udf\\udflib.c");
                ds_programm_dateien.Add("fb40x64\\examples\\udf\\udflib.def");

                #endregion

                #region example udr

                ds_programm_dateien.Add("fb40x64\\examples\\udr\\Functions.cpp");
                ds_programm_dateien.Add("fb40x64\\examples\\udr\\Procedures.cpp");
                ds_programm_dateien.Add("fb40x64\\examples\\udr\\Triggers.cpp");
                ds_programm_dateien.Add("fb40x64\\examples\\udr\\UdrCppExample.h");
                ds_programm_dateien.Add("fb40x64\\examples\\udr\\Zones.cpp");

                #endregion

                #region help

                // The help folder holds a single database file, another data file among the
                // program paths.
                ds_programm_dateien.Add("fb40x64\\help\\help.fdb");

                #endregion

                #region include (Firebird SDK)

                // These are headers for building native code against the server: the classic C API
                // headers and a Pascal unit at the top, the interface headers and Pascal bindings
                // under firebird, and under firebird\impl the public implementation headers,
                // together with a small subset of Boost preprocessor headers placed in their own
                // folder tree.
                ds_programm_dateien.Add("fb40x64\\include\\ibase.h");
                ds_programm_dateien.Add("fb40x64\\include\\iberror.h");
                ds_programm_dateien.Add("fb40x64\\include\\ib_util.h");
                ds_programm_dateien.Add("fb40x64\\include\\ib_util.pas");
                ds_programm_dateien.Add("fb40x64\\include\\perf.h");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\Firebird.pas");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\FirebirdInterface.idl");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\IdlFbInterfaces.h");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\Interface.h");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\Message.h");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\TimeZones.h");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\UdrCppEngine.h");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\impl\\blr.h");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\impl\\consts_pub.h");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\impl\\dsc_pub.h");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\impl\\inf_pub.h");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\impl\\sqlda_pub.h");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\impl\\types_pub.h");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\impl\\boost\\preprocessor\\cat.hpp");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\impl\\boost\\preprocessor\\arithmetic\\dec.hpp");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\impl\\boost\\preprocessor\\arithmetic\\inc.hpp");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\impl\\boost\\preprocessor\\config\\config.hpp");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\impl\\boost\\preprocessor\\control\\expr_if.hpp");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\impl\\boost\\preprocessor\\control\\expr_iif.hpp");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\impl\\boost\\preprocessor\\control\\if.hpp");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\impl\\boost\\preprocessor\\control\\iif.hpp");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\impl\\boost\\preprocessor\\debug\\error.hpp");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\impl\\boost\\preprocessor\\detail\\auto_rec.hpp");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\impl\\boost\\preprocessor\\detail\\dmc\\auto_rec.hpp");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\impl\\boost\\preprocessor\\facilities\\empty.hpp");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\impl\\boost\\preprocessor\\logical\\bool.hpp");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\impl\\boost\\preprocessor\\repetition\\for.hpp");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\impl\\boost\\preprocessor\\repetition\\detail\\for.hpp");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\impl\\boost\\preprocessor\\repetition\\detail\\dmc\\for.hpp");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\impl\\boost\\preprocessor\\repetition\\detail\\edg\\for.hpp");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\impl\\boost\\preprocessor\\repetition\\detail\\msvc\\for.hpp");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\impl\\boost\\preprocessor\\seq\\elem.hpp");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\impl\\boost\\preprocessor\\seq\\for_each_i.hpp");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\impl\\boost\\preprocessor\\seq\\seq.hpp");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\impl\\boost\\preprocessor\\seq\\size.hpp");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\impl\\boost\\preprocessor\\tuple\\eat.hpp");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\impl\\boost\\preprocessor\\tuple\\elem.hpp");
                ds_programm_dateien.Add("fb40x64\\include\\firebird\\impl\\boost\\preprocessor\\tuple\\rem.hpp");

                #endregion

                #region intl

                // These repeat the two intl paths from the start of the server block exactly. In
                // the full edition fbintl.conf and fbintl.dll therefore appear twice each, just
                // like fbclient.dll, ib_util.dll and engine13.dll.
                ds_programm_dateien.Add("fb40x64\\intl\\fbintl.conf");
                ds_programm_dateien.Add("fb40x64\\intl\\fbintl.dll");

                #endregion

                #region lib (Firebird SDK)

                // These are link libraries that match fbclient.dll and ib_util.dll, for native
                // code built against the SDK headers above.
                ds_programm_dateien.Add("fb40x64\\lib\\fbclient_ms.lib");
                ds_programm_dateien.Add("fb40x64\\lib\\ib_util_ms.lib");

                #endregion

                #region misc

                // The misc folder holds intl.sql and, under upgrade, one subfolder per target
                // release. Each subfolder has a SQL script paired with a text file of the same
                // name.
                ds_programm_dateien.Add("fb40x64\\misc\\intl.sql");
                ds_programm_dateien.Add("fb40x64\\misc\\upgrade\\v3.0\\security_database.sql");
                ds_programm_dateien.Add("fb40x64\\misc\\upgrade\\v3.0\\security_database.txt");
                ds_programm_dateien.Add("fb40x64\\misc\\upgrade\\v4.0\\udf_replace.sql");
                ds_programm_dateien.Add("fb40x64\\misc\\upgrade\\v4.0\\udf_replace.txt");

                #endregion

                #region plugins

                // These are the server plugins: ChaCha encryption, the engine, tracing, legacy
                // authentication and user management, SRP authentication, and the UDR engine with
                // its configuration file. engine13.dll here is the second occurrence of a path
                // already added in the first plugins group.
                ds_programm_dateien.Add("fb40x64\\plugins\\chacha.dll");
                ds_programm_dateien.Add("fb40x64\\plugins\\engine13.dll");
                ds_programm_dateien.Add("fb40x64\\plugins\\fbtrace.dll");
                ds_programm_dateien.Add("fb40x64\\plugins\\legacy_auth.dll");
                ds_programm_dateien.Add("fb40x64\\plugins\\legacy_usermanager.dll");
                ds_programm_dateien.Add("fb40x64\\plugins\\srp.dll");
                ds_programm_dateien.Add("fb40x64\\plugins\\udr_engine.conf");
                ds_programm_dateien.Add("fb40x64\\plugins\\udr_engine.dll");

                #endregion

                #region UDR (User Defined Routines)

                ds_programm_dateien.Add("fb40x64\\plugins\\udr\\UdfBackwardCompatibility.sql");
                ds_programm_dateien.Add("fb40x64\\plugins\\udr\\udf_compat.dll");
                ds_programm_dateien.Add("fb40x64\\plugins\\udr\\udrcpp_example.dll");

                #endregion

                #region System32

                // A runtime installer package sits in a folder named system32 inside fb40x64.
                // Because every path here is relative to the install folder, this entry names that
                // subfolder and never the Windows system folder.
                ds_programm_dateien.Add("fb40x64\\system32\\vccrt141_x64.msi");

                #endregion

                #region tzdata

                // These time-zone data files are the last entries, so in the full edition the list
                // always ends with zoneinfo64.res, and in the light edition it ends with the last
                // Factur-X schema.
                ds_programm_dateien.Add("fb40x64\\tzdata\\ids.dat");
                ds_programm_dateien.Add("fb40x64\\tzdata\\metaZones.res");
                ds_programm_dateien.Add("fb40x64\\tzdata\\timezoneTypes.res");
                ds_programm_dateien.Add("fb40x64\\tzdata\\windowsZones.res");
                ds_programm_dateien.Add("fb40x64\\tzdata\\zoneinfo64.res");

                #endregion

                #endregion

                #endregion
            }

            ib_02 = 0;

            // In the light edition control reaches this return straight from the break, with the
            // 89 shared entries. Otherwise it arrives after the time-zone group, with every entry
            // in the order added, duplicates included. The list goes back as it is, not as a copy,
            // but it was created during this call and nothing else holds a reference to it.
            return ds_programm_dateien;

            #endregion
        }
    }
}

/*
 * Checks XML input on disk and in memory. One routine reads a file to its end to prove it parses.
 * Two validators run that parse check on each required XSD under the program folder, then register
 * the schemas on an XmlDocument and validate it. Each method walks its steps inside
 * do-while(false) blocks, so a break skips the remaining steps. All three share the global flag
 * cls_statics.p_eigenschaften.p_stop: the error helpers set it, and later steps test it before
 * going on. Parse messages are collected in a string list, while schema errors come from
 * pr_v_schema_validation_handler as exceptions that end Validate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;
using FirebirdSql.Data.FirebirdClient;

namespace pelronor
{
   /// <summary>
   /// Holds only static methods; state between steps lives in locals and in the shared stop flag.
   /// </summary>
   internal class cls_xml_pruefung
   {

      /// <summary>
      /// Returns true only when an XmlReader can read the file from start to EOF without an
      /// exception. Any parse or I/O message is appended to l_fehler_liste. When the caller passes
      /// null, a local list is created so the messages can still be gathered for the warning at the
      /// end.
      /// </summary>
      internal static bool p_f_xml_pruefung_wohlgeformt(string l_xml_datei, List<string> l_fehler_liste = null)
      {
         string l_reject_reason = default;
         int l_anz = default;
         bool l_ergebnis = false;
         bool l_ok = default;
         // l_fkt numbers the plain checks and l_try numbers the guarded blocks. The number is
         // passed as text to the error helpers so a report identifies which step failed.
         int l_try = default;
         int l_fkt = default;
         cls_startwerte.p_v_default();
         XmlReader l_xml_reader = default;

         l_ergebnis = false;
         do
         {
            l_fkt = l_fkt + 1;
            // A null or empty path fails check 1, and the stop flag then keeps the parse block
            // from running.
            if (string.IsNullOrEmpty(l_xml_datei))
               cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $@"{l_fkt}");
            if (cls_statics.p_eigenschaften.p_stop)
               break;
         } while (false);

         // The parse block runs only when the stop flag is clear at this point.
         if (cls_statics.p_eigenschaften.p_stop == false)
         {
            do
            {
               if (l_fehler_liste is null)
                  l_fehler_liste = new List<string>();
               l_xml_reader = null;
               try
               {
                  l_try = l_try + 1;
                  l_ok = false;
                  l_reject_reason = string.Empty;
                  // Reading node by node to EOF pushes the whole document through the parser. The
                  // using block closes the reader even when Read throws.
                  using (l_xml_reader = XmlReader.Create(l_xml_datei))
                  {
                     while (l_xml_reader.EOF == false)
                        l_xml_reader.Read();
                  }
                  l_ok = true;
               }
               catch (Exception e)
               {
                  // The message is kept for the list. Whether processing stops is decided by the
                  // return value of cls_try.p_f_err.
                  l_reject_reason = e.Message;
                  cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e, false, true, false, $@"{l_try}");
               }

               if (string.IsNullOrEmpty(l_reject_reason) == false)
                  l_fehler_liste.Add(l_reject_reason);
               l_fkt = l_fkt + 1;
               // A failed parse is also reported as a failed check through cls_stop.p_f_err, next
               // to the caught exception's own report.
               if (l_ok == false)
                  cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $@"{l_fkt}");
               if (cls_statics.p_eigenschaften.p_stop)
                  break;
               l_ergebnis = true;
            } while (false);
         }

         l_anz = 0;
         if (l_fehler_liste != null)
            l_anz = l_fehler_liste.Count;
         // The warning shows every entry in the list, including entries added by earlier calls
         // that shared the same list. A caller that passes its list in may show those entries
         // again.
         if (l_anz != 0)
            cls_meldungen.p_v_meldung_warnung("Beim Laden der xml Datei ist ein Fehler aufgetreten:", l_fehler_liste);
         return l_ergebnis;
      }

      /// <summary>
      /// Validates an in-memory document against the UBL 2.1 invoice schemas in the common
      /// subfolder of the program folder. Returns true only when all five XSD files parse, the
      /// handler exists and Validate finishes without a thrown error. l_xml_datei is only checked
      /// for being non-empty; the document itself is what gets validated.
      /// </summary>
      internal static bool p_f_xml_schema_pruefung_ubl(XmlDocument l_xml_document, string l_xml_datei)
      {
         ValidationEventHandler l_validation_event_handler = default;
         List<string> l_fehler_liste = default;
         string l_pfad = default;
         int l_anz = default;
         int l_try = default;
         int l_fkt = default;
         bool l_ok = false;
         bool l_w_ok = default;
         bool l_validate_result = default;
         cls_startwerte.p_v_default();

         l_ok = false;
         do
         {
            l_fkt = l_fkt + 1;
            // Both inputs are checked in turn. The first missing one sets the stop flag, and the
            // break skips the other check.
            if (l_xml_document is null)
               cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $@"{l_fkt}");
            if (cls_statics.p_eigenschaften.p_stop)
               break;

            l_fkt = l_fkt + 1;
            if (string.IsNullOrEmpty(l_xml_datei))
               cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $@"{l_fkt}");
            if (cls_statics.p_eigenschaften.p_stop)
               break;
         } while (false);

         if (cls_statics.p_eigenschaften.p_stop == false)
         {
            do
            {
               l_fehler_liste = null;
               // A fresh list is made for each call. It gathers only parse messages from the XSD
               // checks, because schema errors travel as exceptions.
               l_fehler_liste = new List<string>();

               cls_loggen.p_f_meldung_loggen($@"xml Prüfung UBL");
               cls_loggen.p_f_meldung_loggen($@"Programmordner {cls_statics.p_eigenschaften.p_programm_ordner}");

               // Example: a program folder X gives the path X\common\, so the first file checked
               // is X\common\UBL-CommonBasicComponents-2.1.xsd.
               l_pfad = string.Empty;
               l_pfad += cls_statics.p_eigenschaften.p_programm_ordner;
               l_pfad += $@"\common\";

               l_w_ok = false;
               // Each XSD is parsed before Schemas.Add sees it, so a broken or missing file puts
               // its message in the list. The first failure breaks out, and later files are not
               // checked.
               l_w_ok = p_f_xml_pruefung_wohlgeformt(l_pfad + "UBL-CommonBasicComponents-2.1.xsd", l_fehler_liste);
               if (l_w_ok == false)
                  break;

               l_w_ok = false;
               l_w_ok = p_f_xml_pruefung_wohlgeformt(l_pfad + "UBL-CommonAggregateComponents-2.1.xsd", l_fehler_liste);
               if (l_w_ok == false)
                  break;

               l_w_ok = false;
               l_w_ok = p_f_xml_pruefung_wohlgeformt(l_pfad + "UBL-CommonExtensionComponents-2.1.xsd", l_fehler_liste);
               if (l_w_ok == false)
                  break;

               l_w_ok = false;
               l_w_ok = p_f_xml_pruefung_wohlgeformt(l_pfad + "UBL-Invoice-2.1.xsd", l_fehler_liste);
               if (l_w_ok == false)
                  break;

               l_w_ok = false;
               l_w_ok = p_f_xml_pruefung_wohlgeformt(l_pfad + "UBL-xmldsig-core-schema-2.1.xsd", l_fehler_liste);
               if (l_w_ok == false)
                  break;

               // Each schema is added under its target namespace in its own try block, so one
               // failure does not skip the others. A failure sets the stop flag only through the
               // helper's return value, and the flag is not tested until the handler has been
               // created.
               try
               {
                  l_try = l_try + 1;
                  l_xml_document.Schemas.Add("urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2", l_pfad + "UBL-CommonBasicComponents-2.1.xsd");
               }
               catch (Exception e)
               {
                  cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e, false, true, false, $@"{l_try}");
               }

               try
               {
                  l_try = l_try + 1;
                  l_xml_document.Schemas.Add("urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2", l_pfad + "UBL-CommonAggregateComponents-2.1.xsd"); ;
               }
               catch (Exception e)
               {
                  cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e, false, true, false, $@"{l_try}");
               }

               try
               {
                  l_try = l_try + 1;
                  l_xml_document.Schemas.Add("urn:oasis:names:specification:ubl:schema:xsd:Invoice-2", l_pfad + "UBL-Invoice-2.1.xsd");
               }
               catch (Exception e)
               {
                  cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e, false, true, false, $@"{l_try}");
               }

               try
               {
                  l_try = l_try + 1;
                  l_xml_document.Schemas.Add("urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2", l_pfad + "UBL-CommonExtensionComponents-2.1.xsd");
               }
               catch (Exception e)
               {
                  cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e, false, true, false, $@"{l_try}");
               }

               try
               {
                  l_try = l_try + 1;
                  l_xml_document.Schemas.Add("http://www.w3.org/2000/09/xmldsig#", l_pfad + "UBL-xmldsig-core-schema-2.1.xsd");
               }
               catch (Exception e)
               {
                  cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e, false, true, false, $@"{l_try}");
               }

               try
               {
                  l_try = l_try + 1;
                  // The handler turns error-level validation events into exceptions, so Validate
                  // ends at the first such event.
                  l_validation_event_handler = null;
                  l_validation_event_handler = new ValidationEventHandler(pr_v_schema_validation_handler);
               }
               catch (Exception e)
               {
                  cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e, false, true, false, $@"{l_try}");
               }

               l_fkt = l_fkt + 1;
               // A null handler here means the constructor threw. This counts as its own failed
               // check.
               if (l_validation_event_handler is null)
                  cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $@"{l_fkt}");
               if (cls_statics.p_eigenschaften.p_stop)
                  break;

               try
               {
                  l_try = l_try + 1;
                  l_validate_result = false;
                  // Validate checks the document against the schema set added above. An exception
                  // from the handler or from Validate leaves l_validate_result false.
                  l_xml_document.Validate(l_validation_event_handler);
                  l_validate_result = true;
               }
               catch (Exception e)
               {
                  cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e, false, true, false, $@"{l_try}");
               }

               l_fkt = l_fkt + 1;
               // A false result is reported as a separate failed check and stops the method, so
               // l_ok stays false.
               if (l_validate_result == false)
                  cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $@"{l_fkt}");
               if (cls_statics.p_eigenschaften.p_stop)
                  break;
               l_ok = true;
            } while (false);
         }

         l_anz = 0;
         if (l_fehler_liste != null)
            l_anz = l_fehler_liste.Count;
         // The warning lists only the XSD parse messages. Schema validation errors are reported
         // through cls_try.p_f_err instead.
         if (l_anz != 0)
            cls_meldungen.p_v_meldung_warnung($@"Bei der Schema Prüfung wurde folgender Fehler festgestellt:", l_fehler_liste);
         l_validation_event_handler = null;
         l_fehler_liste = null;
         return l_ok;
      }

      /// <summary>
      /// Validates the invoice file at l_xml_datei against the CrossIndustryInvoice schema plus the
      /// UBL schemas. The caller must supply l_fehler_liste, which receives parse messages from the
      /// XSD checks; unlike the UBL variant, this method shows no summary warning of its own. The
      /// document argument is only checked for null and is then replaced by a new XmlDocument
      /// loaded from the file, so validation works on the file's content.
      /// </summary>
      internal static bool p_f_xml_schema_pruefung_zugferd(XmlDocument l_xml_document, string l_xml_datei, List<string> l_fehler_liste)
      {
         ValidationEventHandler l_validation_event_handler = default;
         XPathNavigator l_xml_navigator = default;
         string l_pfad = default;
         bool l_ok = default;
         int l_try = default;
         int l_fkt = default;
         bool l_w_ok = default;
         bool l_validate_result = default;
         cls_startwerte.p_v_default();

         l_ok = false;
         do
         {
            l_fkt = l_fkt + 1;
            if (l_xml_document is null)
               cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $@"{l_fkt}");
            if (cls_statics.p_eigenschaften.p_stop)
               break;

            l_fkt = l_fkt + 1;
            if (string.IsNullOrEmpty(l_xml_datei))
               cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $@"{l_fkt}");
            if (cls_statics.p_eigenschaften.p_stop)
               break;

            l_fkt = l_fkt + 1;
            // A null list is a failed check here, because the caller owns the list and reads it
            // afterwards.
            if (l_fehler_liste is null)
               cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $@"{l_fkt}");
            if (cls_statics.p_eigenschaften.p_stop)
               break;
         } while (false);

         if (cls_statics.p_eigenschaften.p_stop == false)
         {
            do
            {
               cls_loggen.p_f_meldung_loggen($@"xml Prüfung Zugferd");
               cls_loggen.p_f_meldung_loggen($@"Programmordner {cls_statics.p_eigenschaften.p_programm_ordner}");

               l_pfad = string.Empty;
               l_pfad += cls_statics.p_eigenschaften.p_programm_ordner;
               l_pfad += $@"\common\";

               // The same five UBL files are checked as in the UBL method, followed by the four
               // files in the zugferd subfolder.
               l_w_ok = false;
               l_w_ok = p_f_xml_pruefung_wohlgeformt(l_pfad + "UBL-CommonBasicComponents-2.1.xsd", l_fehler_liste);
               if (l_w_ok == false)
                  break;

               l_w_ok = false;
               l_w_ok = p_f_xml_pruefung_wohlgeformt(l_pfad + "UBL-CommonAggregateComponents-2.1.xsd", l_fehler_liste);
               if (l_w_ok == false)
                  break;

               l_w_ok = false;
               l_w_ok = p_f_xml_pruefung_wohlgeformt(l_pfad + "UBL-CommonExtensionComponents-2.1.xsd", l_fehler_liste);
               if (l_w_ok == false)
                  break;

               l_w_ok = false;
               l_w_ok = p_f_xml_pruefung_wohlgeformt(l_pfad + "UBL-Invoice-2.1.xsd", l_fehler_liste);
               if (l_w_ok == false)
                  break;

               l_w_ok = false;
               l_w_ok = p_f_xml_pruefung_wohlgeformt(l_pfad + "UBL-xmldsig-core-schema-2.1.xsd", l_fehler_liste);
               if (l_w_ok == false)
                  break;

               // l_pfad now points to the zugferd folder. It is used for the next four checks and
               // for adding CrossIndustryInvoice below.
               l_pfad = string.Empty;
               l_pfad += cls_statics.p_eigenschaften.p_programm_ordner;
               l_pfad += $@"\zugferd\";

               l_w_ok = false;
               l_w_ok = p_f_xml_pruefung_wohlgeformt(l_pfad + "CrossIndustryInvoice_100pD22B.xsd", l_fehler_liste);
               if (l_w_ok == false)
                  break;

               l_w_ok = false;
               l_w_ok = p_f_xml_pruefung_wohlgeformt(l_pfad + "Factur-X_1.0.07_EXTENDED_urn_un_unece_uncefact_data_standard_QualifiedDataType_100.xsd", l_fehler_liste);
               if (l_w_ok == false)
                  break;

               l_w_ok = false;
               l_w_ok = p_f_xml_pruefung_wohlgeformt(l_pfad + "Factur-X_1.0.07_EXTENDED_urn_un_unece_uncefact_data_standard_ReusableAggregateBusinessInformationEntity_100.xsd", l_fehler_liste);
               if (l_w_ok == false)
                  break;

               l_w_ok = false;
               l_w_ok = p_f_xml_pruefung_wohlgeformt(l_pfad + "Factur-X_1.0.07_EXTENDED_urn_un_unece_uncefact_data_standard_UnqualifiedDataType_100.xsd", l_fehler_liste);
               if (l_w_ok == false)
                  break;


               // The passed document is dropped and the file is loaded fresh. If loading fails,
               // the helper decides the stop flag, but the following steps still run until the
               // flag is tested after the handler is created.
               l_xml_document = null;
               l_xml_navigator = null;

               try
               {
                  l_try = l_try + 1;
                  l_xml_document = new XmlDocument();
                  l_xml_document.Load(l_xml_datei);
                  l_xml_navigator = l_xml_document.CreateNavigator();
               }
               catch (Exception e)
               {
                  cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e, false, true, false, $@"{l_try}");
               }

               try
               {
                  l_try = l_try + 1;
                  // A null namespace lets the schema set take the target namespace from the XSD
                  // itself.
                  l_xml_document.Schemas.Add(null, l_pfad + "CrossIndustryInvoice_100pD22B.xsd");
               }
               catch (Exception e)
               {
                  cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e, false, true, false, $@"{l_try}");
               }

               // The path is switched back to the common folder before the UBL schemas are added.
               // These adds must therefore come after the CrossIndustryInvoice add.
               l_pfad = string.Empty;
               l_pfad += cls_statics.p_eigenschaften.p_programm_ordner;
               l_pfad += $@"\common\";

               try
               {
                  l_try = l_try + 1;
                  l_xml_document.Schemas.Add("urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2", l_pfad + "UBL-CommonBasicComponents-2.1.xsd");
               }
               catch (Exception e)
               {
                  cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e, false, true, false, $@"{l_try}");
               }

               try
               {
                  l_try = l_try + 1;
                  l_xml_document.Schemas.Add("urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2", l_pfad + "UBL-CommonAggregateComponents-2.1.xsd"); ;
               }
               catch (Exception e)
               {
                  cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e, false, true, false, $@"{l_try}");
               }

               try
               {
                  l_try = l_try + 1;
                  l_xml_document.Schemas.Add("urn:oasis:names:specification:ubl:schema:xsd:Invoice-2", l_pfad + "UBL-Invoice-2.1.xsd");
               }
               catch (Exception e)
               {
                  cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e, false, true, false, $@"{l_try}");
               }

               try
               {
                  l_try = l_try + 1;
                  l_xml_document.Schemas.Add("urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2", l_pfad + "UBL-CommonExtensionComponents-2.1.xsd");
               }
               catch (Exception e)
               {
                  cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e, false, true, false, $@"{l_try}");
               }

               try
               {
                  l_try = l_try + 1;
                  l_xml_document.Schemas.Add("http://www.w3.org/2000/09/xmldsig#", l_pfad + "UBL-xmldsig-core-schema-2.1.xsd");
               }
               catch (Exception e)
               {
                  cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e, false, true, false, $@"{l_try}");
               }

               try
               {
                  l_try = l_try + 1;
                  l_validation_event_handler = null;
                  l_validation_event_handler = new ValidationEventHandler(pr_v_schema_validation_handler);
               }
               catch (Exception e)
               {
                  cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e, false, true, false, $@"{l_try}");
               }

               l_fkt = l_fkt + 1;
               if (l_validation_event_handler is null)
                  cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $@"{l_fkt}");
               if (cls_statics.p_eigenschaften.p_stop)
                  break;

               try
               {
                  l_try = l_try + 1;
                  l_validate_result = false;
                  // This works as in the UBL method: the first error-level event throws, and the
                  // exception is caught below.
                  l_xml_document.Validate(l_validation_event_handler);
                  l_validate_result = true;
               }
               catch (Exception e)
               {
                  cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e, false, true, false, $@"{l_try}");
               }

               l_fkt = l_fkt + 1;
               if (l_validate_result == false)
                  cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $@"{l_fkt}");
               if (cls_statics.p_eigenschaften.p_stop)
                  break;
               l_ok = true;
            } while (false);
         }

         // Only local references are cleared. The caller's document is not touched, and the
         // document loaded here is not returned.
         l_xml_document = null;
         l_xml_navigator = null;
         l_validation_event_handler = null;
         return l_ok;
      }

      /// <summary>
      /// Validation callback used by both validators. It builds a short message and throws
      /// XmlSchemaException for events of severity Error, wrapping the original exception. Warning
      /// events return without effect.
      /// </summary>
      private static void pr_v_schema_validation_handler(object sender, ValidationEventArgs e)
      {
         string l_fehler = default;
         cls_startwerte.p_v_default();

         l_fehler = string.Empty;
         // For a schema validation exception whose source is an XmlElement, the message names that
         // element. If the source is anything else, l_fehler stays empty and the full event
         // message is used instead.
         if (e.Exception is XmlSchemaValidationException)
         {
            if (((XmlSchemaValidationException)e.Exception).SourceObject is XmlElement)
            {
               l_fehler += "Fehlerhaftes Element: ";
               l_fehler += ((XmlElement)((XmlSchemaValidationException)e.Exception).SourceObject).Name;
            }
         }
         else
         {
            // Other events keep at most the first 50 characters of the message: a 120-character
            // message is cut to 50, and a 30-character one stays whole.
            l_fehler += e.Message.Substring(0, Math.Min(50, e.Message.Length));
         }
         // Throwing from the callback ends XmlDocument.Validate, so at most one error-level event
         // reaches a validator per run.
         if (e.Severity == XmlSeverityType.Error)
            throw new XmlSchemaException(string.IsNullOrEmpty(l_fehler) ? e.Message : l_fehler, e.Exception);
      }
   }
}

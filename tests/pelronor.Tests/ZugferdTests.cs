// Tests for the replacement of s2industries.ZUGFeRD: the program reads the two example invoices
// (XRechnung as CII and as UBL, two VAT rates) through cls_xml_code, and an invoice built by the
// program's cls_invoice_to_zugferd is saved as XRechnung UBL and as ZUGFeRD CII and read back.
using System;
using System.IO;
using System.Linq;
using s2industries.ZUGFeRD;
using Xunit;

namespace pelronor.Tests
{
    public class ZugferdTests
    {
        /// <summary>
        /// Folder of the example invoices, resolved against the test output directory rather than
        /// the working directory, so the files must be copied next to the test assembly.
        /// </summary>
        private static readonly string pr_daten = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "zugferd");
        /// <summary>
        /// Lock object used only by pr_v_start, so that within this class the check for an existing
        /// start and the start itself happen as one step.
        /// </summary>
        private static readonly object pr_sperre = new object();

        /// <summary>
        /// The start of cls_ablauf.p_f_app_start up to the licence check, then stands behind it
        /// with cls_ablauf.pr_f_lizenz_default (test use only). Done once: a program already
        /// started by another test class is used as it is.
        /// </summary>
        private static void pr_v_start()
        {
            lock (pr_sperre)
            {
                // A filled invoice type dictionary is taken as the sign that the program has
                // already been started, so the start is not repeated.
                if (cls_statics.p_eigenschaften != null && cls_statics.p_eigenschaften.p_dic_int_invoice_type != null)
                {
                    // p_stop is cleared in both branches, so each test begins with it false
                    // whatever an earlier test left behind.
                    cls_statics.p_eigenschaften.p_stop = false;
                    return;
                }
                // Order matters: the default licence is applied only after the start has run up to
                // the licence check.
                TestStart.p_v_bis_zur_lizenzpruefung();
                TestStart.p_v_lizenz_default();
                cls_statics.p_eigenschaften.p_stop = false;
            }
        }

        /// <summary>
        /// Reads through the program's reader instead of InvoiceDescriptor.Load, so the tests check
        /// the program's own CII and UBL parsing; the program is started first because the reader
        /// uses its shared state.
        /// </summary>
        private static InvoiceDescriptor pr_f_laden(string l_datei)
        {
            pr_v_start();
            return cls_xml_code.p_f_invoice_descriptor_aus_datei(new cls_rechnung(), Path.Combine(pr_daten, l_datei));
        }

        /// <summary>Opens an invoice file as the viewer does and returns its invoice groups.</summary>
        private static cls_BG_00_INVOICE pr_f_oeffnen(string l_datei, out cls_rechnung l_rechnung)
        {
            l_rechnung = new cls_rechnung();
            // A false result from initialising or analysing fails the test here instead of
            // surfacing later as a null invoice.
            Assert.True(l_rechnung.p_f_initialisieren(pc_enum.ausfuehrung_modus.oeffnen, l_datei));
            Assert.True(l_rechnung.p_f_analysieren(false, false));
            // The analysed structure decides which model holds the invoice groups: the ZUGFeRD
            // model for a ZUGFeRD structure, the XRechnung model for anything else.
            return l_rechnung.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd ? l_rechnung.p_zugferd.p_BG_00_INVOICE : l_rechnung.p_xrechnung.p_BG_00_INVOICE;
        }

        /// <summary>
        /// Round trip in memory: writes the descriptor as version 2.3 in the given profile and
        /// syntax, then parses the same bytes back.
        /// </summary>
        private static InvoiceDescriptor pr_f_speichern_und_laden(InvoiceDescriptor l_zgf, Profile l_profil, ZUGFeRDFormats l_format)
        {
            using (MemoryStream l_ms = new MemoryStream())
            {
                l_zgf.Save(l_ms, ZUGFeRDVersion.Version23, l_profil, l_format);
                // Save leaves the stream at its end, so without rewinding Load would read nothing.
                l_ms.Position = 0;
                return InvoiceDescriptor.Load(l_ms);
            }
        }

        /// <summary>
        /// Opens the CII example invoice in the German culture the program expects, lets the test change it and
        /// converts it through cls_invoice_to_zugferd.
        /// </summary>
        private static InvoiceDescriptor pr_f_konvertieren(Action<cls_BG_00_INVOICE> l_aendern)
        {
            pr_v_start();
            // The culture is set on the current thread and not restored, so it stays in effect for
            // whatever runs next on that thread.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            cls_rechnung l_rechnung;
            cls_BG_00_INVOICE l_invoice = pr_f_oeffnen(Path.Combine(pr_daten, "cii_xrechnung_2_steuersaetze.xml"), out l_rechnung);
            // The callback runs after analysis and before conversion, so its edits to the invoice
            // groups are what cls_invoice_to_zugferd sees.
            l_aendern(l_invoice);
            InvoiceDescriptor l_zgf = new InvoiceDescriptor();
            Assert.True(cls_invoice_to_zugferd.p_f_invoice_to_zugferd(l_invoice, l_zgf, l_rechnung));
            return l_zgf;
        }

        /// <summary>
        /// Checks the CII example field by field across header, parties, payment, attachment, VAT
        /// breakdown, totals and both lines.
        /// </summary>
        [Fact]
        public void CII_Rechnung_wird_mit_allen_Teilen_gelesen()
        {
            InvoiceDescriptor l_zgf = pr_f_laden("cii_xrechnung_2_steuersaetze.xml");

            Assert.Equal("RE-2026-0471", l_zgf.InvoiceNo);
            Assert.Equal(new DateTime(2026, 11, 30), l_zgf.InvoiceDate);
            Assert.Equal(InvoiceType.Invoice, l_zgf.Type);
            Assert.Equal(Profile.XRechnung, l_zgf.Profile);
            Assert.Equal("04011000-12345-34", l_zgf.ReferenceOrderNo);
            // Index 1 selects the second note of the invoice.
            Assert.Equal(SubjectCodes.REG, l_zgf.Notes[1].SubjectCode);
            Assert.Equal("Albers Software GmbH", l_zgf.Seller.Name);
            Assert.Equal("Georgstraße 12", l_zgf.Seller.Street);
            Assert.Equal(CountryCodes.DE, l_zgf.Seller.Country);
            // Each tax registration is rendered as scheme and number, so both the order and the
            // scheme of the two registrations are checked.
            Assert.Equal(new[] { "VA:DE123456789", "FC:25/200/12345" }, l_zgf.GetSellerTaxRegistration().Select(x => x.SchemeID + ":" + x.No));
            Assert.Equal("Marktplatz 1", l_zgf.Buyer.Street);
            Assert.Equal("Rechnungseingang", l_zgf.Buyer.ContactName);
            Assert.Equal(ElectronicAddressSchemeIdentifiers.LeitwegID, l_zgf.BuyerElectronicAddress.ElectronicAddressSchemeID);
            Assert.Equal(PaymentMeansTypeCodes.SEPACreditTransfer, l_zgf.PaymentMeans.TypeCode);
            Assert.Equal("DE02120300000000202051", l_zgf.GetCreditorFinancialAccounts().Single().IBAN);
            Assert.Equal(new DateTime(2026, 12, 14), l_zgf.PaymentTermsList.Single().DueDate);
            AdditionalReferencedDocument l_anhang = l_zgf.AdditionalReferencedDocuments.Single();
            Assert.Equal("Zeitnachweis.csv", l_anhang.Filename);
            Assert.StartsWith("Datum;Taetigkeit;Stunden", System.Text.Encoding.UTF8.GetString(l_anhang.AttachmentBinaryObject));
            // Worked totals: 1200.00 at 19 % gives 228.00, and 135.00 at 7 % gives 9.45; the grand
            // total is 1200 + 135 + 228 + 9.45 = 1572.45, and with nothing prepaid the amount due
            // is the same.
            Assert.Equal(new[] { "S 19.00 1200.00 228.00", "S 7.00 135.00 9.45" },
                         l_zgf.Taxes.Select(x => x.CategoryCode + " " + x.Percent + " " + x.BasisAmount + " " + x.TaxAmount));
            Assert.Equal(1572.45m, l_zgf.GrandTotalAmount);
            Assert.Equal(1572.45m, l_zgf.DuePayableAmount);

            // Lines are expected in file order, so index 0 is the 19 % hourly line and index 1 the
            // 7 % line.
            TradeLineItem l_pos1 = l_zgf.GetTradeLineItems()[0];
            TradeLineItem l_pos2 = l_zgf.GetTradeLineItems()[1];
            Assert.Equal(QuantityCodes.HUR, l_pos1.UnitCode);
            Assert.Equal(1200.00m, l_pos1.LineTotalAmount);
            Assert.Equal("Senior Consultant", l_pos1.ApplicableProductCharacteristics.Single().Value);
            Assert.Equal("10", l_pos1.BuyerOrderReferencedDocument.LineID);
            Assert.Equal(new DateTime(2026, 11, 3), l_pos1.BillingPeriodStart);
            Assert.Equal(GlobalIDSchemeIdentifiers.Item0160, l_pos2.GlobalID.SchemeID);
            Assert.Equal(7m, l_pos2.TaxPercent);
            Assert.Equal(50m, l_pos2.GrossUnitPrice);
            // A gross price of 50 against a net price of 45 means 5 per unit is deducted in the
            // price; the 135.00 basis at 7 % then corresponds to 3 units at 45.
            Assert.Equal(45m, l_pos2.NetUnitPrice);
        }

        /// <summary>
        /// The UBL example goes through the same reader as the CII one and must yield the same
        /// descriptor fields, including party details, the delivery date and allowances.
        /// </summary>
        [Fact]
        public void UBL_Rechnung_wird_mit_allen_Teilen_gelesen()
        {
            InvoiceDescriptor l_zgf = pr_f_laden("ubl_xrechnung_2_steuersaetze.xml");

            Assert.Equal("2026-11-0815", l_zgf.InvoiceNo);
            Assert.Equal(InvoiceType.Invoice, l_zgf.Type);
            Assert.Equal("urn:fdc:peppol.eu:2017:poacc:billing:01:1.0", l_zgf.BusinessProcess);
            Assert.Equal("Lieferung gemäß Rahmenvertrag.", l_zgf.Notes.Single().Content);
            Assert.Equal(SubjectCodes.AAI, l_zgf.Notes.Single().SubjectCode);
            Assert.Equal("AB-2026-3310", l_zgf.SellerOrderReferencedDocument.ID);
            Assert.Equal("Büro Möller Handels GmbH", l_zgf.Seller.Name);
            Assert.Equal("Büro Möller", l_zgf.Seller.SpecifiedLegalOrganization.TradingBusinessName);
            Assert.Equal("4000001123452", l_zgf.Seller.GlobalID.ID);
            Assert.Equal("Kai Möller", l_zgf.SellerContact.Name);
            Assert.Equal("Hansen Logistik KG", l_zgf.Buyer.Name);
            Assert.Equal("Hansen Logistik Wareneingang", l_zgf.ShipTo.Name);
            Assert.Equal(new DateTime(2026, 11, 20), l_zgf.ActualDeliveryDate);
            Assert.Equal("SOGEDEFFXXX", l_zgf.GetCreditorFinancialAccounts().Single().BIC);
            // Exactly one document-level allowance or charge is expected, and the indicator marks
            // it as a charge rather than an allowance.
            TradeAllowanceCharge l_fracht = l_zgf.TradeAllowanceCharges.Single();
            Assert.True(l_fracht.ChargeIndicator);
            Assert.Equal(ChargeReasonCodes.FreightService, l_fracht.ReasonCodeCharge);
            Assert.Equal(25m, l_fracht.ActualAmount);
            Assert.Equal(new[] { 19m, 7m }, l_zgf.Taxes.Select(x => x.Percent));
            Assert.Equal(117.39m, l_zgf.TaxTotalAmount);
            Assert.Equal(794.89m, l_zgf.DuePayableAmount);
            Assert.Equal(3, l_zgf.GetTradeLineItems().Count);
            TradeLineItem l_pos2 = l_zgf.GetTradeLineItems()[1];
            Assert.Equal(QuantityCodes.KGM, l_pos2.UnitCode);
            Assert.Equal(21m, l_pos2.GrossUnitPrice);
            // The line allowance is read from the line itself, separate from the document-level
            // freight charge above.
            Assert.Equal(2.10m, l_pos2.GetTradeAllowances().Single().ActualAmount);
            Assert.Equal("Röstung mittel", l_pos2.AssociatedDocument.Notes.Single().Content);
            Assert.Equal("94013000", l_zgf.GetTradeLineItems()[0].DesignatedProductClassifications.Single().ClassCode);
        }

        /// <summary>
        /// Converts the opened CII example once, then checks that the same descriptor survives
        /// saving and loading in both syntaxes.
        /// </summary>
        [Fact]
        public void Rechnung_des_Programms_wird_als_XRechnung_UBL_und_ZUGFeRD_CII_gespeichert_und_gelesen()
        {
            pr_v_start();
            cls_rechnung l_rechnung;
            cls_BG_00_INVOICE l_invoice = pr_f_oeffnen(Path.Combine(pr_daten, "cii_xrechnung_2_steuersaetze.xml"), out l_rechnung);
            InvoiceDescriptor l_zgf = new InvoiceDescriptor();
            // The converter fills the empty descriptor in place and reports success through its
            // return value.
            Assert.True(cls_invoice_to_zugferd.p_f_invoice_to_zugferd(l_invoice, l_zgf, l_rechnung));

            foreach (ZUGFeRDFormats l_format in new[] { ZUGFeRDFormats.UBL, ZUGFeRDFormats.CII })
            {
                // UBL is paired with the XRechnung profile and CII with Comfort, and the profile
                // read back must match the one written.
                InvoiceDescriptor l_gelesen = pr_f_speichern_und_laden(l_zgf, l_format == ZUGFeRDFormats.UBL ? Profile.XRechnung : Profile.Comfort, l_format);

                Assert.Equal(l_format == ZUGFeRDFormats.UBL ? Profile.XRechnung : Profile.Comfort, l_gelesen.Profile);
                Assert.Equal("RE-2026-0471", l_gelesen.InvoiceNo);
                Assert.Equal(l_zgf.InvoiceDate, l_gelesen.InvoiceDate);
                Assert.Equal(l_zgf.Type, l_gelesen.Type);
                Assert.Equal("Albers Software GmbH", l_gelesen.Seller.Name);
                Assert.Equal(l_zgf.Seller.City, l_gelesen.Seller.City);
                Assert.Equal("Stadtverwaltung Lindenau", l_gelesen.Buyer.Name);
                Assert.Equal(l_zgf.ReferenceOrderNo, l_gelesen.ReferenceOrderNo);
                Assert.Equal(l_zgf.GetCreditorFinancialAccounts().Select(x => x.IBAN), l_gelesen.GetCreditorFinancialAccounts().Select(x => x.IBAN));
                // Anonymous types compare by value, so the tax subtotals must agree field by field
                // and in the same order.
                Assert.Equal(l_zgf.Taxes.Select(x => new { x.Percent, x.BasisAmount, x.TaxAmount, x.CategoryCode }),
                             l_gelesen.Taxes.Select(x => new { x.Percent, x.BasisAmount, x.TaxAmount, x.CategoryCode }));
                Assert.Equal(l_zgf.GrandTotalAmount, l_gelesen.GrandTotalAmount);
                Assert.Equal(l_zgf.DuePayableAmount, l_gelesen.DuePayableAmount);
                Assert.Equal(l_zgf.GetTradeLineItems().Select(x => new { x.Name, x.BilledQuantity, x.UnitCode, x.NetUnitPrice, x.LineTotalAmount, x.TaxCategoryCode, x.TaxPercent }),
                             l_gelesen.GetTradeLineItems().Select(x => new { x.Name, x.BilledQuantity, x.UnitCode, x.NetUnitPrice, x.LineTotalAmount, x.TaxCategoryCode, x.TaxPercent }));
                // The fixed amount and line count also guard against the converter and the reader
                // both losing the same data, which the comparisons with l_zgf alone would not
                // catch.
                Assert.Equal(1572.45m, l_gelesen.GrandTotalAmount);
                Assert.Equal(2, l_gelesen.GetTradeLineItems().Count);
            }
        }

        /// <summary>
        /// An opened invoice saved through cls_invoice_to_zugferd as XRechnung UBL and as ZUGFeRD CII and opened again
        /// keeps its line period (BG-26) and credit transfer account (BT-84 IBAN, BT-86 BIC).
        /// Runs in the German culture the program expects.
        /// </summary>
        [Fact]
        public void Positionszeitraum_und_Bankverbindung_bleiben_nach_Speichern_und_Oeffnen_gleich()
        {
            InvoiceDescriptor l_zgf = pr_f_konvertieren(l_invoice => { });
            cls_rechnung l_rechnung;
            foreach (ZUGFeRDFormats l_format in new[] { ZUGFeRDFormats.UBL, ZUGFeRDFormats.CII })
            {
                // A new GUID in the name keeps concurrent runs and both formats from writing the
                // same temp file.
                string l_datei = Path.Combine(Path.GetTempPath(), "zugferd_" + l_format + "_" + Guid.NewGuid().ToString("N") + ".xml");
                using (FileStream l_fs = new FileStream(l_datei, FileMode.Create))
                {
                    l_zgf.Save(l_fs, ZUGFeRDVersion.Version23, l_format == ZUGFeRDFormats.UBL ? Profile.XRechnung : Profile.Comfort, l_format);
                }
                // The saved file is checked twice: first the line period through the library, then
                // the bank account through the program's own opening path.
                TradeLineItem l_pos1 = InvoiceDescriptor.Load(l_datei).GetTradeLineItems()[0];
                Assert.Equal(new DateTime(2026, 11, 3), l_pos1.BillingPeriodStart);
                Assert.Equal(new DateTime(2026, 11, 4), l_pos1.BillingPeriodEnd);
                cls_BG_00_INVOICE l_gelesen = pr_f_oeffnen(l_datei, out l_rechnung);
                // The file is removed once the program has opened it; the remaining checks use the
                // invoice groups already in memory.
                File.Delete(l_datei);
                // Single fails the test unless exactly one credit transfer is present, so a
                // duplicated or lost account is caught.
                cls_BG_17_CREDIT_TRANSFER l_konto = l_gelesen.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS.Single();
                Assert.Equal("DE02120300000000202051", l_konto.account_identifier.identifier);
                Assert.Equal("BYLADEM1001", l_konto.service_provider_identifier.identifier);
            }
        }

        /// <summary>
        /// A well-formed XML file whose root is not an invoice must be rejected by the library but
        /// still opened by the program.
        /// </summary>
        [Fact]
        public void XML_das_keine_Rechnung_ist_wird_als_unbekannte_Rechnung_geoeffnet()
        {
            string l_datei = Path.Combine(Path.GetTempPath(), "zugferd_keine_rechnung_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(l_datei, "<?xml version=\"1.0\"?><Bestellung><Nummer>1</Nummer></Bestellung>");
            try
            {
                // This check does not need the program started, so it runs before pr_v_start.
                Assert.Throws<UnsupportedException>(() => InvoiceDescriptor.Load(l_datei));
                pr_v_start();
                InvoiceDescriptor l_zgf = cls_xml_code.p_f_invoice_descriptor_aus_datei(new cls_rechnung(), l_datei);
                // Instead of throwing, the program's reader returns a descriptor whose type is
                // Unknown and whose invoice number is not set.
                Assert.Equal(InvoiceType.Unknown, l_zgf.Type);
                Assert.Null(l_zgf.InvoiceNo);
            }
            finally
            {
                // Cleanup runs in finally so the temp file is removed even when an assertion
                // fails.
                File.Delete(l_datei);
            }
        }

        /// <summary>
        /// A line priced per base quantity (BT-149: 240,00 per 2 hours, 10 hours billed) keeps its line net amount
        /// (BT-131) when saved through cls_invoice_to_zugferd: 10 * 240 / 2 = 1200, not 10 * 240.
        /// </summary>
        [Fact]
        public void Positionsbetrag_beachtet_die_Basismenge_des_Preises()
        {
            InvoiceDescriptor l_zgf = pr_f_konvertieren(l_invoice =>
            {
                l_invoice.p_liste_BG_25_INVOICE_LINES[0].BG_29_INVOICE_LINE_PRICE_DETAILS.net_price = "240";
                l_invoice.p_liste_BG_25_INVOICE_LINES[0].BG_29_INVOICE_LINE_PRICE_DETAILS.price_base_quantity = "2";
            });

            // Without the base quantity the ten hours at 240 would give 2400; the expected 1200
            // equals the unchanged example line total.
            Assert.Equal(1200.00m, l_zgf.GetTradeLineItems()[0].LineTotalAmount);
            // The amount is also checked after a CII round trip, so the written line total has to
            // match the calculated one.
            Assert.Equal(1200.00m, pr_f_speichern_und_laden(l_zgf, Profile.Comfort, ZUGFeRDFormats.CII).GetTradeLineItems()[0].LineTotalAmount);
        }

        /// <summary>
        /// The buyer accounting reference (BT-19) of an invoice saved through cls_invoice_to_zugferd is written as the
        /// receivable accounting account, not the VAT accounting currency code (BT-6).
        /// </summary>
        [Fact]
        public void Kontierung_des_Kaeufers_wird_als_Buchungskonto_gespeichert()
        {
            InvoiceDescriptor l_zgf = pr_f_konvertieren(l_invoice =>
            {
                l_invoice.buyer_accounting_reference = "4711-100";
                // Both fields are set to different values, so the assertion can tell which of the
                // two ended up as the accounting account.
                l_invoice.vat_accounting_currency_code = "EUR";
            });

            Assert.Equal("4711-100", l_zgf.ReceivableSpecifiedTradeAccountingAccounts.Single().TradeAccountID);
        }

        /// <summary>
        /// The VAT breakdown (BG-23) of an invoice saved through cls_invoice_to_zugferd keeps the category code (BT-118)
        /// of each subtotal; an exempt one keeps its exemption reason (BT-120) and code (BT-121) as such, and the lines follow.
        /// </summary>
        [Fact]
        public void Steueraufschluesselung_behaelt_Kategorie_und_Befreiungsgrund()
        {
            InvoiceDescriptor l_zgf = pr_f_konvertieren(l_invoice =>
            {
                // The last subtotal across all breakdowns is turned into a zero-rated exempt one,
                // while the other keeps its standard rate.
                cls_BG_99_TAX_SUB_TOTAL l_befreit = l_invoice.p_liste_BG_23_VAT_BREAKDOWNS.SelectMany(x => x.p_liste_TAX_SUB_TOTALS).Last();
                l_befreit.category_tax_amount = "0";
                l_befreit.CLASSIFIED_TAX_CATEGORY.percent = "0";
                l_befreit.CLASSIFIED_TAX_CATEGORY.id = "E";
                l_befreit.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason = "Steuerfrei nach § 4 Nr. 21 UStG";
                l_befreit.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason_code = "VATEX-EU-132";
            });

            // The percent is formatted with 0.## so 19.00 becomes 19; the standard subtotal has no
            // exemption text, which leaves two trailing spaces, and the reason code is expected
            // under its enum name with underscores instead of hyphens.
            Assert.Equal(new[] { "S 19  ", "E 0 Steuerfrei nach § 4 Nr. 21 UStG VATEX_EU_132" },
                         l_zgf.Taxes.Select(x => x.CategoryCode + " " + x.Percent.ToString("0.##") + " " + x.ExemptionReason + " " + x.ExemptionReasonCode));
            // Changing the breakdown must not add or drop lines; the converted invoice still has
            // the example's two lines.
            Assert.Equal(2, l_zgf.GetTradeLineItems().Count);
        }
    }
}

using System;

namespace pelronor
{
    /// <summary>
    /// Die Kontodaten einer Zahlungsanweisung (BG-16 mit BG-17, BG-18 oder BG-19),
    /// gesammelt zur Übergabe an die E-Rechnung.
    /// </summary>
    internal class cls_konto_daten
    {
        // BG-16
        internal string p_means_type_code { get; set; } = null;                    // BT-81
        internal string p_means_text { get; set; } = null;                         // BT-82
        internal string p_remittance_information { get; set; } = null;             // BT-83

        // BG-17 Überweisung
        internal string p_account_name { get; set; } = null;                       // BT-85
        internal string p_account_identifier { get; set; } = null;                 // BT-84
        internal string p_service_provider_identifier { get; set; } = null;        // BT-86

        // BG-18 Karte
        internal string p_primary_account_number { get; set; } = null;             // BT-87
        internal string p_holder_name { get; set; } = null;                        // BT-88

        // BG-19 Lastschrift
        internal string p_mandate_reference_identifier { get; set; } = null;       // BT-89
        internal string p_bank_assigned_creditor_identifier { get; set; } = null;  // BT-90
        internal string p_debited_account_identifier { get; set; } = null;         // BT-91
    }
}

/*
 * Plain container of ten decimal amounts. Each amount is a property over a private backing field,
 * and all of them start at zero. The class does no arithmetic: no amount is derived from the
 * others or checked against them. Whoever fills an instance must set every amount, including the
 * sums and the amount due, and keep them consistent.
 */
namespace pelronor
{
    //##########################################################################
    internal class cls_totals
    {
        //######################################################################
        internal cls_totals()
        {
            // Sets every amount to 0M again, matching the field initializers, so a new instance
            // reports zero for all ten totals until a caller assigns them.
            this.p_BT_106_Summe_aller_Positionen = 0M;
            this.p_BT_107_Summe_Nachlaesse = 0M;
            this.p_BT_108_Summe_Zuschlaege = 0M;
            this.p_BT_109_Gesamtsumme = 0M;
            this.p_BT_110_Summe_Umsatzsteuer = 0M;
            this.p_BT_111_Summe_Umsatzsteuer_in_Abrechnungswaehrung = 0M;
            this.p_BT_112_Gesamtsumme = 0M;
            this.p_BT_113_Gezahlter_Betrag = 0M;
            this.p_BT_114_Rundungsbetrag = 0M;
            this.p_BT_115_Faelliger_Betrag = 0M;
        }
        //######################################################################
        //Summe aller Positionen
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private decimal p_var_bt_106_Summe_aller_Positionen      = 0M;
        /// <summary>
        /// Each property is a bare get/set pair over a backing field that DebuggerBrowsable hides
        /// from the debugger's variable view. Values are stored as given, with no rounding, sign
        /// check or scale normalisation, so 1.5M and 1.50M keep their own scale when they are
        /// formatted later.
        /// </summary>
        internal decimal p_BT_106_Summe_aller_Positionen
        {
            get { return p_var_bt_106_Summe_aller_Positionen        ; }
            set { p_var_bt_106_Summe_aller_Positionen        = value; }
        }
        //----------------------------------------------------------------------
        //Summe Nachlässe
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private decimal p_var_bt_107_Summe_Nachlaesse            = 0M;
        /// <summary>
        /// Stored as assigned. No other property reads it, and the setter does not force it to be
        /// positive or negative.
        /// </summary>
        internal decimal p_BT_107_Summe_Nachlaesse
        {
            get { return p_var_bt_107_Summe_Nachlaesse              ; }
            set { p_var_bt_107_Summe_Nachlaesse              = value; }
        }
        //----------------------------------------------------------------------
        //Summe Zuschläge
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private decimal p_var_bt_108_Summe_Zuschlaege = 0M;
        /// <summary>
        /// Like BT_107, this value is only stored. Nothing in the class adds it to or subtracts it
        /// from another total.
        /// </summary>
        internal decimal p_BT_108_Summe_Zuschlaege
        {
            get { return p_var_bt_108_Summe_Zuschlaege; }
            set { p_var_bt_108_Summe_Zuschlaege = value; }
        }
        //----------------------------------------------------------------------
        //Rechnungsgesamtbetrag ohne Umsatzsteuer 
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private decimal p_var_bt_109_Gesamtsumme      = 0M;
        /// <summary>
        /// Independent of BT_106 to BT_108. Changing those does not update this value, because
        /// nothing in the class recomputes it.
        /// </summary>
        internal decimal p_BT_109_Gesamtsumme
        {
            get { return p_var_bt_109_Gesamtsumme        ; }
            set { p_var_bt_109_Gesamtsumme        = value; }
        }
        //----------------------------------------------------------------------
        //Gesamtbetrag der Umsatzsteuer in der Abrechnungswährung
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private decimal p_var_bt_110_Summe_Umsatzsteuer = 0M;
        /// <summary>
        /// Decimal holds exact base-10 amounts, so tax totals such as 0.1M + 0.2M sum to exactly
        /// 0.3M, with no binary rounding error.
        /// </summary>
        internal decimal p_BT_110_Summe_Umsatzsteuer
        {
            get { return p_var_bt_110_Summe_Umsatzsteuer; }
            set { p_var_bt_110_Summe_Umsatzsteuer = value; }
        }
        //----------------------------------------------------------------------
        //Gesamtbetrag der Umsatzsteuer in einer anderen Währung 
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private decimal p_var_bt_111_Summe_Umsatzsteuer_in_Abrechnungswaehrung = 0M;
        /// <summary>
        /// Has its own backing field, separate from BT_110. Setting one never changes the other.
        /// </summary>
        internal decimal p_BT_111_Summe_Umsatzsteuer_in_Abrechnungswaehrung
        {
            get { return p_var_bt_111_Summe_Umsatzsteuer_in_Abrechnungswaehrung; }
            set { p_var_bt_111_Summe_Umsatzsteuer_in_Abrechnungswaehrung = value; }
        }
        //----------------------------------------------------------------------
        //Rechnungsgesamtbetrag mit Umsatzsteuer
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private decimal p_var_bt_112_Gesamtsumme      = 0M;
        /// <summary>
        /// Like BT_109, this is a stored value only. It is not derived from BT_109 and BT_110.
        /// </summary>
        internal decimal p_BT_112_Gesamtsumme
        {
            get { return p_var_bt_112_Gesamtsumme        ; }
            set { p_var_bt_112_Gesamtsumme        = value; }
        }
        //----------------------------------------------------------------------
        //Vorauszahlungsbetrag
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private decimal p_var_bt_113_Gezahlter_Betrag      = 0M;
        /// <summary>
        /// Stays zero when never assigned, which reads the same as an explicitly assigned zero
        /// amount.
        /// </summary>
        internal decimal p_BT_113_Gezahlter_Betrag
        {
            get { return p_var_bt_113_Gezahlter_Betrag        ; }
            set { p_var_bt_113_Gezahlter_Betrag        = value; }
        }
        //----------------------------------------------------------------------
        //Rundungsbetrag
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private decimal p_var_bt_114_Rundungsbetrag      = 0M;
        /// <summary>
        /// May hold any decimal, positive or negative. The setter enforces no range.
        /// </summary>
        internal decimal p_BT_114_Rundungsbetrag
        {
            get { return p_var_bt_114_Rundungsbetrag        ; }
            set { p_var_bt_114_Rundungsbetrag        = value; }
        }
        //----------------------------------------------------------------------
        //Fälliger Zahlungsbetrag
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private decimal p_var_bt_115_Faelliger_Betrag      = 0M;
        /// <summary>
        /// Read back exactly as stored. The class does not compute it from BT_112, BT_113 or
        /// BT_114.
        /// </summary>
        internal decimal p_BT_115_Faelliger_Betrag
        {
            get { return p_var_bt_115_Faelliger_Betrag        ; }
            set { p_var_bt_115_Faelliger_Betrag        = value; }
        }

    }
}

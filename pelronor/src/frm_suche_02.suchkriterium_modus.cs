/*
 * Declares the search-criteria modes of the search form frm_suche_02.
 */
namespace pelronor
{
    using FirebirdSql.Data.FirebirdClient;
    using ns_bits_controls;
    using System.Windows.Forms;

    public partial class frm_suche_02 : Form
    {
        #region prs

        private enum pr_suchkriterium_modus
        {
            /// <summary>
            /// none is the zero value, so an unset field of this enum reads as none.
            /// </summary>
            none,
            rechnung,
            verkaeufer,
            kaeufer,
            positionen,
            notiz,
        }

        #endregion
    }
}

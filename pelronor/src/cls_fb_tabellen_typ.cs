/*
 * Holds the table type texts TABLE, SYSTEM_TABLE and VIEW twice: as static read-only properties
 * whose names end in s, and as constants with the same values.
 */
namespace pelronor
{
    class cls_fb_tabellen_typ
    {
        #region "Firebird-Dateneigenschaften"

            //ACHTUNG: Kann von außerhalb einer Klasse nur mit const.. anstatt property genutzt werden
            internal static string TABLEs { get; } = "TABLE";
            internal static string SYSTEM_TABLEs { get; } = "SYSTEM_TABLE";
            internal static string VIEWs { get; } = "VIEW";
            /// <summary>
            /// Only the const forms can appear in switch case labels or attribute arguments,
            /// because the properties are evaluated at run time.
            /// </summary>
            internal const string TABLE = "TABLE"; //Table_Typ Standard
            internal const string SYSTEM_TABLE = "SYSTEM_TABLE";
            internal const string VIEW = "VIEW";

        #endregion "Firebird-Dateneigenschaften"


        #region "Konstruktors"

                /// <summary>
                /// Konstruktor: Zuweisung der Startwerte
                /// </summary>
                public cls_fb_tabellen_typ()
                {

                }

        #endregion "Konstruktors"

    }
}

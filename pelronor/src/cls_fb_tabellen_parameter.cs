/*
 * Holds the column names of rows in the Tables metadata collection as string constants, each value
 * matching its constant's name, so code can address those columns without literals.
 */
namespace pelronor
{
    class cls_fb_tabellen_parameter
    {
        #region "Firebird-Paramenter"

            #region "db metaDataCollection: Tables-Collection"
                internal const string TABLE_CATALOG = "TABLE_CATALOG";
                internal const string TABLE_SCHEMA = "TABLE_SCHEMA";
                internal const string TABLE_NAME = "TABLE_NAME";
                internal const string TABLE_TYPE = "TABLE_TYPE";
                /// <summary>
                /// TABLE_TYPE and IS_SYSTEM_TABLE are column names, not values; the table type
                /// values themselves are in cls_fb_tabellen_typ.
                /// </summary>
                internal const string IS_SYSTEM_TABLE = "IS_SYSTEM_TABLE";
                internal const string OWNER_NAME = "OWNER_NAME";
                internal const string DESCRIPTION = "DESCRIPTION";
            #endregion "db metaDataCollection: Tables-Collection"

        #endregion "Firebird-Paramenter"


        #region "Konstruktors"

                /// <summary>
                /// Konstruktor: Zuweisung der Startwerte
                /// </summary>
                public cls_fb_tabellen_parameter()
                {

                }

        #endregion "Konstruktors"

    }
}

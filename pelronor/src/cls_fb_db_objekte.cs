/*
 * Collects the names of database metadata collections as internal string constants, so code can
 * refer to a collection by a compiler-checked identifier instead of a literal. Each value is the
 * same text as its constant's name. Being const, the values are fixed at compile time and can be
 * used in switch labels and other constant expressions.
 */
namespace pelronor
{
    class cls_fb_db_objekte
    {
        #region "Firebird-Paramenter"

            #region "...db-Zugriff+Collection" //ACHTUNG: String müssen bei Verwendung als Parameter maskiert werden
                /// <summary>
                /// The constants hold the plain, unmasked text, so any masking has to be applied
                /// where a value is used as a parameter.
                /// </summary>
                internal const string Functions = "Functions";
                internal const string Generator = "Generator";

                internal const string CharacterSets = "CharacterSets";
                internal const string CheckConstraints = "CheckConstraints";
                internal const string CheckConstraintsByTable = "CheckConstraintsByTable";
                internal const string Collations = "Collations";
                internal const string ColumnPrivileges = "ColumnPrivileges";
                internal const string Columns = "Columns";
                internal const string DataSourceInformation = "DataSourceInformation";
                internal const string DataTypes = "DataTypes";
                internal const string Domains = "Domains";
                internal const string Exceptions = "Exceptions";
                internal const string ForeignKeyColumns = "ForeignKeyColumns";
                internal const string ForeignKeys = "ForeignKeys";
                /// <summary>
                /// Generators and Generator, like Triggers and Trigger, differ only by the trailing
                /// s. They hold different strings and are not interchangeable.
                /// </summary>
                internal const string Generators = "Generators";
                internal const string IndexColumns = "IndexColumns";
                internal const string Indexes = "Indexes";
                internal const string MetaDataCollections = "MetaDataCollections";
                internal const string PrimaryKeys = "PrimaryKeys";
                internal const string ProcedureParameters = "ProcedureParameters";
                internal const string ProcedurePrivileges = "ProcedurePrivileges";
                internal const string Procedures = "Procedures";
                internal const string ReservedWords = "ReservedWords";
                internal const string Restrictions = "Restrictions";
                internal const string Roles = "Roles";
                internal const string Tables = "Tables";
                internal const string TableConstraints = "TableConstraints";
                internal const string TablePrivileges = "TablePrivileges";
                internal const string Trigger = "Trigger";
                internal const string Triggers = "Triggers";
                internal const string UniqueKeys = "UniqueKeys";
                internal const string ViewColumns = "ViewColumns";
                internal const string ViewPrivileges = "ViewPrivileges";
                internal const string Views = "Views";
            #endregion "...db-Zugriff+Collection"

        #endregion "Firebird-Paramenter"


        #region "Konstruktors"

                /// <summary>
                /// Konstruktor: Zuweisung der Startwerte
                /// </summary>
                public cls_fb_db_objekte()
                {

                }

        #endregion "Konstruktors"

    }
}

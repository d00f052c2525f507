      /*
       * Describes Firebird column types as a fixed set of shared static instances. Each pairs the
       * SQL type name, the FirebirdClient FbDbType value, a CLR type and two integers. Callers
       * pick an entry by its field and read its public fields. Nothing in the class looks entries
       * up. Several entries share a SQL name or a CLR type, so neither identifies an entry on its
       * own.
       */
      using System;

namespace pelronor
{
    /// <summary>
    /// The fields are public and mutable and the static instances are not readonly, so a change to
    /// one entry is seen by every user of it.
    /// </summary>
    class cls_fb_type
    {
        internal static cls_fb_type BigInt = new cls_fb_type("BIGINT", FirebirdSql.Data.FirebirdClient.FbDbType.BigInt, typeof(Int64), 16, 0);
        internal static cls_fb_type Boolean = new cls_fb_type("BOOLEAN", FirebirdSql.Data.FirebirdClient.FbDbType.Boolean, typeof(bool), 23, 0);
        internal static cls_fb_type Date = new cls_fb_type("DATE", FirebirdSql.Data.FirebirdClient.FbDbType.Date, typeof(DateTime), 12, 0);
        /// <summary>
        /// Decimal and Numeric both map to decimal and share the first integer 8 with Integer; only
        /// the second integer (2, 1, 0) tells the three apart.
        /// </summary>
        internal static cls_fb_type Decimal = new cls_fb_type("DECIMAL", FirebirdSql.Data.FirebirdClient.FbDbType.Decimal, typeof(decimal), 8, 2);
        internal static cls_fb_type Double = new cls_fb_type("DOUBLE PRECISION", FirebirdSql.Data.FirebirdClient.FbDbType.Double, typeof(double), 27, 0);
        internal static cls_fb_type Integer = new cls_fb_type("INTEGER", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, typeof(int), 8, 0);
        internal static cls_fb_type Numeric = new cls_fb_type("NUMERIC", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric, typeof(decimal), 8, 1);
        internal static cls_fb_type VarChar = new cls_fb_type("VARCHAR", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, typeof(string), 37, 0);

        /// <summary>
        /// Array and Guid use -1 for both integers.
        /// </summary>
        internal static cls_fb_type Array      = new cls_fb_type("ARRAY",      FirebirdSql.Data.FirebirdClient.FbDbType.Array,      typeof(System.Array),           -1,  -1);
        /// <summary>
        /// Binary and Text share 261 and differ only by the second integer, 0 against 1.
        /// </summary>
        internal static cls_fb_type Binary     = new cls_fb_type("BLOB", FirebirdSql.Data.FirebirdClient.FbDbType.Binary, typeof(byte[]), 261, 0);
        internal static cls_fb_type Char       = new cls_fb_type("CHAR",       FirebirdSql.Data.FirebirdClient.FbDbType.Char,       typeof(string),                 14,   0);
        internal static cls_fb_type Float      = new cls_fb_type("FLOAT",      FirebirdSql.Data.FirebirdClient.FbDbType.Float,      typeof(float),                  10,   0);
        internal static cls_fb_type Guid       = new cls_fb_type("GUID",       FirebirdSql.Data.FirebirdClient.FbDbType.Guid,       typeof(System.Guid),            -1,  -1);
        internal static cls_fb_type SmallInt   = new cls_fb_type("SMALLINT",   FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt,   typeof(short),                   7,   0);
        internal static cls_fb_type Text       = new cls_fb_type("BLOB SUB_TYPE 1", FirebirdSql.Data.FirebirdClient.FbDbType.Text, typeof(string), 261,   1);
        internal static cls_fb_type Time       = new cls_fb_type("TIME",       FirebirdSql.Data.FirebirdClient.FbDbType.Time,       typeof(TimeSpan),               13,   0);
        internal static cls_fb_type TimeStamp  = new cls_fb_type("TIMESTAMP",  FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp,  typeof(DateTime),               35,   0);
        /// <summary>
        /// TimeStampTZ and TimeStampTZEx, like TimeTZ and TimeTZEx, have the same name and integers
        /// and differ only in FbDbType.
        /// </summary>
        internal static cls_fb_type TimeStampTZ = new cls_fb_type("TIMESTAMP WITH TIME ZONE", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStampTZ, typeof(FirebirdSql.Data.Types.FbZonedDateTime), 29, 0);
        internal static cls_fb_type TimeStampTZEx = new cls_fb_type("TIMESTAMP WITH TIME ZONE", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStampTZEx,  typeof(FirebirdSql.Data.Types.FbZonedDateTime), 29, 0);
        internal static cls_fb_type TimeTZ     = new cls_fb_type("TIME WITH TIME ZONE",       FirebirdSql.Data.FirebirdClient.FbDbType.TimeTZ,       typeof(FirebirdSql.Data.Types.FbZonedTime), 28, 0);
        internal static cls_fb_type TimeTZEx   = new cls_fb_type("TIME WITH TIME ZONE",       FirebirdSql.Data.FirebirdClient.FbDbType.TimeTZEx,     typeof(FirebirdSql.Data.Types.FbZonedTime), 28, 0);
        /// <summary>
        /// Dec16 and Dec34 share the name DECFLOAT and the CLR type and differ in FbDbType and in
        /// the first integer, 24 against 25.
        /// </summary>
        internal static cls_fb_type Dec16      = new cls_fb_type("DECFLOAT",   FirebirdSql.Data.FirebirdClient.FbDbType.Dec16,   typeof(FirebirdSql.Data.Types.FbDecFloat), 24, 0);
        internal static cls_fb_type Dec34      = new cls_fb_type("DECFLOAT",   FirebirdSql.Data.FirebirdClient.FbDbType.Dec34,      typeof(FirebirdSql.Data.Types.FbDecFloat),  25, 0);
        /// <summary>
        /// Int128 has no CLR type, so code that reads p_type must allow null.
        /// </summary>
        internal static cls_fb_type Int128     = new cls_fb_type("INT128",     FirebirdSql.Data.FirebirdClient.FbDbType.Int128,     null,                           26, 0);
      
        internal string p_name = null;
        /// <summary>
        /// Array is what an entry made with the parameterless constructor keeps.
        /// </summary>
        internal FirebirdSql.Data.FirebirdClient.FbDbType p_FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.Array;
        internal Type p_type = null;
        internal int  p_fb_typ_int     = 0;
        internal int  p_fb_sub_typ_int = 0;


        /// <summary>
        /// Leaves the name and CLR type null, both integers 0 and FbDbType Array.
        /// </summary>
        internal cls_fb_type()
        {
        }


        /// <summary>
        /// Copies all five arguments into the fields unchanged, without checks.
        /// </summary>
        internal cls_fb_type(string l_name, FirebirdSql.Data.FirebirdClient.FbDbType l_FbDbType, Type l_type, int l_fb_typ_int, int l_fb_sub_typ_int)
        {
            p_name = l_name;
            p_FbDbType = l_FbDbType;
            p_type = l_type;
            p_fb_typ_int = l_fb_typ_int;
            p_fb_sub_typ_int = l_fb_sub_typ_int;
        }


    }
}

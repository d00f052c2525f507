/*
 * Pairs each kind of stored value with the SQL column type text in sql_as and the matching .NET
 * type in typ. sql_as is an instance field, so reading it needs an instance of the nested class,
 * while typ is static and read through the class itself.
 */
namespace pelronor
{
    using System;
    using System.Windows.Forms;

    internal class cls_er_datentypen
    {
        public cls_er_datentypen()
        {}

        internal class amount
        {
            internal string sql_as = "DECIMAL(18, 2)";
            internal static Type typ = typeof(decimal);
        }

        internal class date
        {
            internal string sql_as = "DATE";
            internal static Type typ = typeof(DateTime);
        }

        /// <summary>
        /// Uses the same column type and .NET type as amount, so both keep two digits after the
        /// decimal point.
        /// </summary>
        internal class percentage
        {
            internal string sql_as = "DECIMAL(18, 2)";
            internal static Type typ = typeof(decimal);
        }

        /// <summary>
        /// quantity and unit_price_amount map to binary floating point, so unlike the DECIMAL kinds
        /// they carry no fixed number of decimal places.
        /// </summary>
        internal class quantity
        {
            internal string sql_as = "DOUBLE PRECISION";
            internal static Type typ = typeof(double);
        }

        internal class unit_price_amount
        {
            internal string sql_as = "DOUBLE PRECISION";
            internal static Type typ = typeof(double);
        }

        internal class counter_int
        {
            internal string sql_as = "INTEGER";
            internal static Type typ = typeof(int);
        }

        internal class counter_lng
        {
            internal string sql_as = "BIGINT";
            internal static Type typ = typeof(long);
        }
    }
}

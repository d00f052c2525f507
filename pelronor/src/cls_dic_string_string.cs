/*
 * String-to-string dictionary with a reverse lookup that returns the first key holding a given
 * value, or null.
 */
using System.Collections.Generic;

namespace pelronor
{
    class cls_dic_string_string : Dictionary<string, string>
    {
        internal cls_dic_string_string() : base()
        { }

        internal string p_f_key_nach_value(string l_value )
        {
            string l_key = null;

            if( ! ContainsValue( l_value ) )
            {
                return l_key;
            }

            // With duplicate values, the key returned is whichever matching pair enumeration
            // reaches first.
            foreach( KeyValuePair<string, string> l_kvp in this )
            {
                if( l_kvp.Value != l_value )
                {
                    continue;
                }

                l_key = l_kvp.Key;

                break;
            }

            return l_key;
        }    
    }
}

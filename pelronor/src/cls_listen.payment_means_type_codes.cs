/*
 * Builds two static lookup tables over the ZUGFeRD library's PaymentMeansTypeCodes enum. The first
 * maps English member names to German display text: a few entries use fixed German names, and the
 * rest map each name to itself. The second reads each enum member's EnumStringValueAttribute by
 * reflection and maps its numeric string to the member. Both methods first call
 * cls_startwerte.p_v_default(). Each fills its dictionary inside a try block, and on any exception
 * sends the error to cls_try.p_f_err and returns whatever was added before the failure.
 */
using s2industries.ZUGFeRD;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace pelronor
{

    /// <summary>
    /// Holds static factory methods that each return a new dictionary. No state is shared between
    /// calls.
    /// </summary>
    internal partial class cls_listen

    {


        /// <summary>
        /// Returns English payment method names mapped to German display names. Keys come from
        /// fixed string literals or from Enum.GetName on integer values, so they depend on the
        /// enum's names in the referenced library.
        /// </summary>
        private static Dictionary<string, string> pr_f_dic_erstellen_payment_means_type_codes_eng_deu()
        {

            // Runs before any dictionary is built, in both methods of this class.
            cls_startwerte.p_v_default();

            Type ty_payment_means_type_codes = null;
            var dic_ret = new Dictionary<string, string>();

            // The enum type is held in a local so every Enum.GetName call below resolves integer
            // values against the same type.
            ty_payment_means_type_codes = typeof(PaymentMeansTypeCodes);

            try
            {

                // A fixed key that is not taken from Enum.GetName, so it stays in the table even
                // if the enum's names differ.
                dic_ret.Add("Unknown", "Unbekannt");
                // Enum.GetName returns null when no member has the given value, and Dictionary.Add
                // throws on a null key. Such a value would end filling at this point and jump to
                // the catch block.
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 1), "KeineZahlungsartDefiniert");
                // When no German text is chosen, the value repeats the key, so a lookup still
                // returns the English name instead of failing.
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 2), Enum.GetName(ty_payment_means_type_codes, 2));
                // A literal English spelling and the name GetName returns for the next value map
                // to the same German text, so both spellings translate alike. Every key must be
                // unique, because Add throws ArgumentException on a duplicate and stops the table
                // here.
                dic_ret.Add("AutomatedClearingHouseDebit", "BelastungDurchAutomatisierteClearingstelle");
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 3), "BelastungDurchAutomatisierteClearingstelle");
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 4), Enum.GetName(ty_payment_means_type_codes, 4));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 5), Enum.GetName(ty_payment_means_type_codes, 5));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 6), Enum.GetName(ty_payment_means_type_codes, 6));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 7), Enum.GetName(ty_payment_means_type_codes, 7));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 8), Enum.GetName(ty_payment_means_type_codes, 8));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 9), Enum.GetName(ty_payment_means_type_codes, 9));
                // Only a few values get fixed German text, such as this one, 20, 30, 31, 42, 48,
                // 49, 54, 55, 57 and 82. All other values map to their own English name.
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 10), "Bar");
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 11), Enum.GetName(ty_payment_means_type_codes, 11));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 12), Enum.GetName(ty_payment_means_type_codes, 12));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 13), Enum.GetName(ty_payment_means_type_codes, 13));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 14), Enum.GetName(ty_payment_means_type_codes, 14));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 15), Enum.GetName(ty_payment_means_type_codes, 15));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 16), Enum.GetName(ty_payment_means_type_codes, 16));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 17), Enum.GetName(ty_payment_means_type_codes, 17));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 18), Enum.GetName(ty_payment_means_type_codes, 18));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 19), Enum.GetName(ty_payment_means_type_codes, 19));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 20), "Scheck");
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 21), Enum.GetName(ty_payment_means_type_codes, 21));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 22), Enum.GetName(ty_payment_means_type_codes, 22));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 23), Enum.GetName(ty_payment_means_type_codes, 23));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 24), Enum.GetName(ty_payment_means_type_codes, 24));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 25), Enum.GetName(ty_payment_means_type_codes, 25));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 26), Enum.GetName(ty_payment_means_type_codes, 26));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 27), Enum.GetName(ty_payment_means_type_codes, 27));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 28), Enum.GetName(ty_payment_means_type_codes, 28));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 29), Enum.GetName(ty_payment_means_type_codes, 29));
                // A second literal-plus-GetName pair. Like the one above, both keys give the same
                // German text.
                dic_ret.Add("CreditTransfer", "Überweisung");
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 30), "Überweisung");
                dic_ret.Add("DebitTransfer", "Lastschriftübermittlung");
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 31), "Lastschriftübermittlung");
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 32), Enum.GetName(ty_payment_means_type_codes, 32));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 33), Enum.GetName(ty_payment_means_type_codes, 33));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 34), Enum.GetName(ty_payment_means_type_codes, 34));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 35), Enum.GetName(ty_payment_means_type_codes, 35));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 36), Enum.GetName(ty_payment_means_type_codes, 36));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 37), Enum.GetName(ty_payment_means_type_codes, 37));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 38), Enum.GetName(ty_payment_means_type_codes, 38));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 39), Enum.GetName(ty_payment_means_type_codes, 39));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 40), Enum.GetName(ty_payment_means_type_codes, 40));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 41), Enum.GetName(ty_payment_means_type_codes, 41));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 42), "ZahlungAnBankkonto");
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 43), Enum.GetName(ty_payment_means_type_codes, 43));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 44), Enum.GetName(ty_payment_means_type_codes, 44));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 45), Enum.GetName(ty_payment_means_type_codes, 45));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 46), Enum.GetName(ty_payment_means_type_codes, 46));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 47), Enum.GetName(ty_payment_means_type_codes, 47));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 48), "Bankkkarte");
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 49), "Lastschriftverfahren");
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 50), Enum.GetName(ty_payment_means_type_codes, 50));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 51), Enum.GetName(ty_payment_means_type_codes, 51));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 52), Enum.GetName(ty_payment_means_type_codes, 52));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 53), Enum.GetName(ty_payment_means_type_codes, 53));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 54), "Kreditkarte");
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 55), "Debitkarte");
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 56), Enum.GetName(ty_payment_means_type_codes, 56));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 57), "Dauerauftrag");
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 58), Enum.GetName(ty_payment_means_type_codes, 58));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 59), Enum.GetName(ty_payment_means_type_codes, 59));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 60), Enum.GetName(ty_payment_means_type_codes, 60));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 61), Enum.GetName(ty_payment_means_type_codes, 61));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 62), Enum.GetName(ty_payment_means_type_codes, 62));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 63), Enum.GetName(ty_payment_means_type_codes, 63));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 64), Enum.GetName(ty_payment_means_type_codes, 64));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 65), Enum.GetName(ty_payment_means_type_codes, 65));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 66), Enum.GetName(ty_payment_means_type_codes, 66));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 67), Enum.GetName(ty_payment_means_type_codes, 67));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 68), Enum.GetName(ty_payment_means_type_codes, 68));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 69), Enum.GetName(ty_payment_means_type_codes, 69));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 70), Enum.GetName(ty_payment_means_type_codes, 70));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 71), Enum.GetName(ty_payment_means_type_codes, 71));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 72), Enum.GetName(ty_payment_means_type_codes, 72));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 73), Enum.GetName(ty_payment_means_type_codes, 73));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 74), Enum.GetName(ty_payment_means_type_codes, 74));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 75), Enum.GetName(ty_payment_means_type_codes, 75));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 76), Enum.GetName(ty_payment_means_type_codes, 76));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 77), Enum.GetName(ty_payment_means_type_codes, 77));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 78), Enum.GetName(ty_payment_means_type_codes, 78));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 79), Enum.GetName(ty_payment_means_type_codes, 79));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 80), Enum.GetName(ty_payment_means_type_codes, 80));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 81), Enum.GetName(ty_payment_means_type_codes, 81));
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 82), "AusgleichZwischenPartnern");
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 83), Enum.GetName(ty_payment_means_type_codes, 83));
                // The last value read from the enum is 84. Any member above that, or below 1 apart
                // from the literal keys, has no entry.
                dic_ret.Add(Enum.GetName(ty_payment_means_type_codes, 84), Enum.GetName(ty_payment_means_type_codes, 84));

            }

            catch (Exception ex)
            {
                // The handler's return value goes into the shared p_stop property, so callers that
                // check that flag learn of the failure. The method does not rethrow, so the caller
                // still gets a dictionary, which may be missing entries.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", 1));
            }

            ty_payment_means_type_codes = null;

            // Returns a new dictionary on every call. Entries follow insertion order as long as
            // nothing is removed, but callers should read it by key.
            return dic_ret;

        }


        /// <summary>
        /// Returns the numeric payment codes mapped to enum members. Keys come from each member's
        /// EnumStringValueAttribute text, not from the enum's own underlying values, so the two may
        /// differ.
        /// </summary>
        private static Dictionary<int, PaymentMeansTypeCodes> pr_f_dic_erstellen_int_payment_means_type_code()
        {

            cls_startwerte.p_v_default();

            Array ar_payment_means_type_code = null;
            FieldInfo fi = null;
            bool bo_valid = false;
            string st_value = null;
            int int_value = 0;
            var dic_ret = new Dictionary<int, PaymentMeansTypeCodes>();

            try
            {

                // Enum.GetValues gives one element for each defined value of the enum.
                ar_payment_means_type_code = Enum.GetValues(typeof(PaymentMeansTypeCodes));

                foreach (PaymentMeansTypeCodes ele_payment_means_type_code in ar_payment_means_type_code)
                {

                    // Gets the FieldInfo for the member by name, because attributes are attached
                    // to the enum field and not to the boxed value.
                    fi = ele_payment_means_type_code.GetType().GetField(ele_payment_means_type_code.ToString());

                    // Scans CustomAttributes, the attribute metadata, so no attribute instance is
                    // built. The attribute type is matched by name only.
                    foreach (CustomAttributeData var_attribute_data in fi.CustomAttributes)
                    {

                        // Compares the simple type name without namespace, so any attribute class
                        // named EnumStringValueAttribute matches.
                        if (var_attribute_data.AttributeType.Name != "EnumStringValueAttribute") { continue; }

                        // Only the first constructor argument is read, because of the break below.
                        foreach (CustomAttributeTypedArgument var_attribute in var_attribute_data.ConstructorArguments)
                        {

                            st_value = string.Empty;
                            // Convert.ToString turns the argument into text, whatever its type. A
                            // null argument becomes an empty string, which fails the parse below.
                            st_value = Convert.ToString(var_attribute.Value);

                            int_value = 0;

                            bo_valid = false;
                            // TryParse accepts optional sign and surrounding whitespace. A
                            // non-numeric argument sets bo_valid to false and leaves int_value at
                            // 0.
                            bo_valid = int.TryParse(st_value, out int_value);

                            if (bo_valid)
                            {
                                // If the attribute text is "58", the key is 58 and the value is
                                // this member. If two members parse to the same number, Add throws
                                // on the second. The catch block then ends the whole scan, and
                                // later members are missing.
                                dic_ret.Add(int_value, ele_payment_means_type_code);
                            }

                            // Stops after the first constructor argument, whether or not it
                            // parsed, so each member gives at most one key per matching attribute.
                            break;

                        }

                    }

                }

            }

            catch (Exception ex)
            {
                // Same error path as the first method: the handler's result goes into p_stop, and
                // the partly filled dictionary is still returned.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", 1));
            }

            ar_payment_means_type_code = null;
            fi = null;

            // Members without a numeric EnumStringValueAttribute have no key, so a lookup by their
            // code throws KeyNotFoundException unless the caller uses TryGetValue.
            return dic_ret;

        }

    }

}

/*
 * Converts text or integers into values of an enum type chosen by the caller, and reads back the
 * EnumStringValue attribute text of a named member. The generic text method works in one pass. It
 * tries the exact member name first, then a case-insensitive match on the attribute's Value, then
 * the text read as a number. The v2 variant only compares attribute constructor arguments exactly.
 * Every method starts with cls_startwerte.p_v_default(), and every catch block stores the return
 * of cls_try.p_f_err in the shared flag cls_statics.p_eigenschaften.p_stop. On no match, each
 * method gives back the caller's default, the enum's default for invoice types, or an empty
 * string.
 */
using System;
using System.Reflection;



namespace pelronor
{
    /// <summary>
    /// Holds only static methods and no fields of its own; the state they touch is the shared
    /// p_stop flag and, for invoice types, the shared dictionary p_dic_int_invoice_type.
    /// </summary>
    class cls_enum_code
    {
        /// <summary>
        /// Den Typ des Enums würde ich gerne als Parameter übergeben
        /// leider gibt es hier eine Einschänkung von C# bezüglich des Enum als Typ.
        /// es kann aber ein generischer Wert übergeben werden.
        /// Wir geben als Typ ein 'T' an
        /// 19.06.2020
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="l_text"></param>
        /// <param name="l_default"></param>
        /// <returns></returns>
        internal static T p_f_text_in_enum<T>(string l_text, T l_default = default)
        {
            // -------------
            // Ersten USE-Code beinhalten
            cls_startwerte.p_v_default();
            // -------------
            // Job
            System.Reflection.FieldInfo[] arr_fiel_enum = null;
            // Holds the attribute found on the enum field currently checked in the attribute
            // search.
            s2industries.ZUGFeRD.EnumStringValueAttribute asvae = null;
            // Stays null unless the exact-name parse succeeds, and a null here is what sends
            // control into the attribute search.
            object enum_Wert = null;

            string[] arr_Names = null;
            // Receives the number parsed from the text when the text is neither a name nor an
            // attribute value.
            int int_default = 0;

            // Each try flag turns true only when its try block ran to its end.
            bool trya = false;
            bool tryb = false;
            bool tryc = false;
            // tryd is reused for three yes/no answers in turn: name found in GetNames, name
            // defined per IsDefined, and text parsed as a number and defined as a value.
            bool tryd = false;
            bool trye = false;
            bool tryf = false;
            bool tryg = false;

            // int_z_try counts the try blocks entered and int_z_stop counts the stop checks
            // reached; their values are passed as text to the error helpers.
            int int_z_try = 0;
            int int_z_stop = 0;
            byte bre_1 = 0;
            byte bre_2 = 0;
            // Starts at the caller's default, and still printing like the default later is the
            // test for "no match yet".
            T T_erg = l_default;

            // Es kann der Name des Enum-Werts, der Text aus dem Attribut 'EnumStringValue'
            // oder die Zahl des Enum-Werts als Text übergeben werden.
            // Wird nichts gefunden, bleibt der Default-Wert erhalten.

            bre_1 = 1;
            bre_2 = 1;
            // bre_1 and bre_2 both start at 1, so the body runs once and the increment ends the
            // loop; any break leaves early and goes straight to the return with whatever T_erg
            // holds.
            for (; bre_2 == bre_1; bre_2++)
            {
                // Null or empty text returns l_default unchanged.
                if (string.IsNullOrEmpty(l_text))
                {
                    break;
                }
                // .................
                // Anfang GetNames
                try
                {
                    int_z_try++;
                    trya = false;
                    arr_Names = null;
                    // Namen der Werte des Enums
                    arr_Names = Enum.GetNames(typeof(T));
                    // Rückfrage, ob der Name im Enum existiert, wenn nicht, dann muss später die Zahl beachtet werden
                    tryd = false;
                    // The == comparison is ordinal and case-sensitive, so "red" does not match a
                    // member named Red here; the attribute search below is the case-insensitive
                    // path.
                    foreach (string var_Name in arr_Names)
                    {
                        if (var_Name == l_text)
                        {
                            tryd = true;
                            break;
                        }
                    }
                    trya = true;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", int_z_try));
                }
                // Anfang STOP
                int_z_stop++;
                if (!trya)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", int_z_stop));
                }
                // p_stop is shared and is only assigned here when the step failed, so a flag
                // already set by earlier code also ends the pass and the default is returned.
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                // Ende STOP
                // Ende GetNames
                // .................
                enum_Wert = null;
                if (tryd)
                {
                    // ..................
                    // Anfang Parse
                    try
                    {
                        int_z_try++;
                        tryb = false;
                        // Wenn 'l_text' im enum ist, dann wird dies geparst
                        enum_Wert = Enum.Parse(typeof(T), l_text);
                        T_erg = (T)enum_Wert;
                        tryb = true;
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", int_z_try));
                    }
                    // Anfang STOP
                    int_z_stop++;
                    if (!tryb)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", int_z_stop));
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                    // Ende STOP
                    // Ende Parse
                    // ..................
                }
                // Reached when the text is not an exact member name, or when the parse did not
                // finish and p_stop stayed false.
                if (enum_Wert == null)
                {
                    // ---------------
                    // Anfang GetCustomAttribute
                    // die Übermittlung vom Attribut 'StringValue' im Enum wird behandelt
                    arr_fiel_enum = null;
                    // GetFields on an enum returns the public instance field value__ plus one
                    // static field per member; value__ carries no EnumStringValue attribute and is
                    // skipped by the checks below.
                    arr_fiel_enum = typeof(T).GetFields();
                    foreach (System.Reflection.FieldInfo var_fiel_enum in arr_fiel_enum)
                    {
                        asvae = null;
                        asvae = var_fiel_enum.GetCustomAttribute(typeof(s2industries.ZUGFeRD.EnumStringValueAttribute)) as s2industries.ZUGFeRD.EnumStringValueAttribute;
                        if (asvae is s2industries.ZUGFeRD.EnumStringValueAttribute == false)
                        {
                            continue;
                        }
                        // OrdinalIgnoreCase means an attribute Value "Abc" matches the text "abc"
                        // or "ABC"; the first member in field order that matches wins because of
                        // the break below.
                        if (asvae == null ||
                                string.Equals(asvae.Value, l_text, StringComparison.OrdinalIgnoreCase) == false)
                        {
                            continue;
                        }
                        try
                        {
                            int_z_try++;
                            tryc = false;
                            // The member fields are static, so GetValue takes null and returns the
                            // boxed member, which is cast to T.
                            T_erg = (T)var_fiel_enum.GetValue(null);
                            tryc = true;
                        }
                        catch (Exception ex)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", int_z_try));
                        }
                        // Anfang STOP
                        int_z_stop++;
                        if (!tryc)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", int_z_stop));
                        }
                        // Ende STOP
                        break;
                    }
                    // Ende GetCustomAttribute
                    // ---------------
                }


                // ----------
                // Anfang Konvertierung
                if (Convert.ToString(T_erg) == Convert.ToString(l_default))
                {
                    // ---------------------
                    // Anfang IsDefined
                    try
                    {
                        // The block is entered when T_erg still prints the same as l_default,
                        // which covers both no match and a match that is the default member
                        // itself. Example: with members A=0 and B=5 and default A, the text "A"
                        // parses to A, arrives here, and is kept because tryb is set. The text "5"
                        // matches no name or attribute, arrives here, and is tried as a number
                        // below.
                        int_z_try++;
                        trye = false;
                        // tryd now answers whether the text is a defined member name;
                        // Enum.IsDefined with a string compares names case-sensitively.
                        tryd = false;
                        // ist der Übergabe-Wert (String) auch in der Definition des Enum enthalten?
                        tryd = Enum.IsDefined(typeof(T), l_text);
                        trye = true;
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", int_z_try));
                    }
                    // Anfang STOP
                    int_z_stop++;
                    if (!trye)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", int_z_stop));
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                    // Ende STOP
                    // Ende IsDefined
                    // ---------------------
                    if (tryd)
                    {
                        // tryb is true when the exact name was already parsed above, so the result
                        // stands.
                        if (tryb)
                        {
                            // war schon vorher erfolgreich
                        }
                        else
                        {
                            if (!tryb)
                            {
                                cls_meldungen.p_v_erreicht();
                                // Anfang ToObject
                                try
                                {
                                    int_z_try++;
                                    tryf = false;
                                    // aus 'Text' wird das passende Enum ermittelt
                                    T_erg = (T)Enum.ToObject(typeof(T), l_text);
                                    tryf = true;
                                }
                                catch (Exception ex)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", int_z_try));
                                }
                                // Anfang STOP
                                int_z_stop++;
                                if (!tryf)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", int_z_stop));
                                }
                                if (cls_statics.p_eigenschaften.p_stop)
                                {
                                    break;
                                }
                                // Ende STOP
                                // Ende ToObject
                            }
                        }
                    }
                    else
                    {
                        // ist der Text auch eine Zahl?
                        int_default = 0;
                        // Not a member name, so the text is tried as an integer next.
                        tryd = false;
                        // int.TryParse accepts an optional sign, so "-1" gives -1; text that is
                        // not a number leaves T_erg at the default.
                        tryd = int.TryParse(l_text, out int_default);
                        if (tryd)
                        {
                            cls_meldungen.p_v_erreicht();
                            // ist die Zahl auch im enum vertreten?
                            tryd = false;
                            // IsDefined with an int looks for a member with exactly that value;
                            // combinations of flag values are not members and stay at the default.
                            tryd = Enum.IsDefined(typeof(T), int_default);
                            if (tryd)
                            {
                                cls_meldungen.p_v_erreicht();
                                // Anfang ToObject
                                try
                                {
                                    // Example: with member B=5, the text "5" ends here as B.
                                    int_z_try++;
                                    tryg = false;
                                    // aus 'Zahl' wird das passende Enum ermittelt
                                    T_erg = (T)Enum.ToObject(typeof(T), int_default);
                                    tryg = true;
                                }
                                catch (Exception ex)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", int_z_try));
                                }
                                // Anfang STOP
                                int_z_stop++;
                                if (!tryg)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", int_z_stop));
                                }
                                if (cls_statics.p_eigenschaften.p_stop)
                                {
                                    break;
                                }
                                // Ende STOP
                                // Ende ToObject
                            }
                        }
                    }
                }
                // Ende Konvertierung
                // ----------
            }
            // Only T_erg leaves the method; the locals are reset before the return.
            bre_2 = 0;
            arr_fiel_enum = null;
            asvae = null;
            enum_Wert = null;
            arr_Names = null;
            return T_erg;
        }


        /// <summary>
        /// Text nach Enum über das Attribut 'EnumStringValue'
        /// 
        /// da im Nachricht-Wort die Invoice-Type als Text angezeigt wird, muss das Enum noch richtig ermittelt werden.
        /// 16.05.2020
        /// </summary>
        /// <returns></returns>
        internal static T p_f_text_in_enum_v2<T>(string l_text, T l_default = default)
        {
            // -------------
            // Ersten USE-Code beinhalten
            cls_startwerte.p_v_default();
            // -------------
            // Job
            Array arr_enum = null;
            // Holds the field that belongs to the enum value currently checked in the loop.
            System.Reflection.FieldInfo FiIn = null;

            // Set on the first match and used to break out of all three nested loops.
            bool erg = false;
            T T_erg = l_default;
            // -----------
            try
            {
                arr_enum = null;
                // Enum.GetValues throws for a T that is not an enum; the catch then sets p_stop,
                // and the default is returned.
                arr_enum = Enum.GetValues(typeof(T));
                erg = false;
                foreach (T po in arr_enum)
                {
                    FiIn = null;
                    // The value's name from ToString is used to find its field, which carries the
                    // attributes.
                    FiIn = po.GetType().GetField(po.ToString());
                    foreach (System.Reflection.CustomAttributeData cat_a in FiIn.CustomAttributes)
                    {
                        // Attributes are matched by simple type name only, so any attribute class
                        // named EnumStringValueAttribute counts, unlike the typed lookup in
                        // p_f_text_in_enum.
                        if (cat_a.AttributeType.Name != "EnumStringValueAttribute")
                        {
                            continue;
                        }
                        foreach (System.Reflection.CustomAttributeTypedArgument cat_b in cat_a.ConstructorArguments)
                        {
                            // Each constructor argument is compared with ==, which is
                            // case-sensitive. Unlike p_f_text_in_enum, the text "abc" does not
                            // match an attribute given "ABC".
                            if (cat_b.Value.ToString() == l_text)
                            {
                                T_erg = po;
                                erg = true;
                                break;
                            }
                        }
                        // Passes the match outward so the member loop below stops too.
                        if (erg)
                        {
                            break;
                        }
                    }
                    if (erg)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // On any exception T_erg keeps the default or a match already found, and the error
                // result goes into p_stop.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, "1");
            }
            arr_enum = null;
            FiIn = null;
            return T_erg;
        }


        /// <summary>
        /// Zahl nach Enum
        /// 18.05.2020
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="l_zahl"></param>
        /// <param name="l_default"></param>
        /// <returns></returns>
        internal static T p_f_int_in_enum<T>(int l_zahl, T l_default)
        {
            // -------------
            // Ersten USE-Code beinhalten
            cls_startwerte.p_v_default();
            // -------------
            // Job
            bool erg = false;
            // Returned unchanged when the number is not a defined value or an exception is caught.
            T T_erg = l_default;

            try
            {
                erg = false;
                // Example: for an enum with A=1 and B=2, the number 2 passes and becomes B, while
                // 3 fails and returns l_default. An enum whose underlying type is not int makes
                // IsDefined throw, which is caught below.
                erg = Enum.IsDefined(typeof(T), l_zahl);
                if (!erg)
                {
                    return T_erg;
                }

                // ToObject turns the checked number into the enum member of that value.
                T_erg = (T)Enum.ToObject(typeof(T), l_zahl);
            }
            catch (Exception ex)
            {
                // The error result goes into the shared p_stop flag and the default is returned.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, "1");
            }
            return T_erg;
        }


        /// <summary>
        /// Sonderfall InvoiceType
        /// </summary>
        /// <param name="l_zahl"></param>
        /// <returns></returns>
        internal static s2industries.ZUGFeRD.InvoiceType p_f_int_in_invoice_typ(int l_zahl)
        {
            // -------------
            // Ersten USE-Code beinhalten
            cls_startwerte.p_v_default();
            // -------------
            // Job
            s2industries.ZUGFeRD.InvoiceType it_a = default(s2industries.ZUGFeRD.InvoiceType);

            // Reused for the key test and then for the IsDefined test.
            bool bo_ergeb = false;


            // default(InvoiceType) is the enum's zero value, and it is returned whenever the key
            // is missing or the mapped value is not a declared member.
            s2industries.ZUGFeRD.InvoiceType rt_rts = default(s2industries.ZUGFeRD.InvoiceType);
            // Counts the try blocks entered; its value is passed as text to the error helper.
            int int_z = 0;



            rt_rts = default(s2industries.ZUGFeRD.InvoiceType);


            try
            {
                int_z++;
                bo_ergeb = false;
                // The integer is translated through the shared dictionary rather than cast, so a
                // key need not equal the enum's numeric value.
                bo_ergeb = cls_statics.p_eigenschaften.p_dic_int_invoice_type.ContainsKey(l_zahl);
                if (!bo_ergeb)
                {
                    return rt_rts;
                }
            }
            catch (Exception ex)
            {
                // After a caught error, execution goes on to the second block, whose lookup runs
                // again.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", int_z));
            }

            try
            {
                int_z++;
                it_a = default(s2industries.ZUGFeRD.InvoiceType);
                // The indexer throws for a missing key, and the catch below then leaves it_a at
                // its default.
                it_a = cls_statics.p_eigenschaften.p_dic_int_invoice_type[l_zahl];
                bo_ergeb = false;
                // Guards against dictionary values that are not declared InvoiceType members.
                bo_ergeb = Enum.IsDefined(typeof(s2industries.ZUGFeRD.InvoiceType), it_a);
                if (!bo_ergeb)
                {
                    cls_meldungen.p_v_erreicht();
                    return rt_rts;
                }
            }
            catch (Exception ex)
            {
                // When the indexer threw, it_a is still default(InvoiceType), so that value is
                // returned.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", int_z));
            }

            // ----------------
            rt_rts = it_a;


            // Holds the mapped member once both checks passed, otherwise default(InvoiceType).
            return rt_rts;
        }








        /// <summary>
        /// Aus Enum-Typ und Name wird der Text des Attributs 'EnumStringValue' geliefert
        /// </summary>
        /// <param name="l_enum_typ"></param>
        /// <param name="l_name"></param>
        /// <returns></returns>
        internal static string p_f_EnumStringValueAttribute_aus_enum_typ_und_name(Type l_enum_typ, string l_name)
        {
            // -------------
            // Ersten USE-Code beinhalten
            cls_startwerte.p_v_default();
            // -------------
            // Job
            s2industries.ZUGFeRD.EnumStringValueAttribute esva = null;
            // Holds the public field of l_enum_typ named l_name, or null when none exists.
            System.Reflection.FieldInfo info = null;
            string wert = null;

            // ------
            wert = string.Empty;
            // The empty string is the answer for an unknown name, a member without the attribute,
            // or a caught exception.
            try
            {
                info = null;


                // GetField matches the name case-sensitively; an unknown name gives null, and the
                // empty string is returned.
                info = l_enum_typ.GetField(l_name);
                if (info != null)
                {
                    esva = null;
                    // The typed lookup yields null when the member carries no EnumStringValue
                    // attribute.
                    esva = info.GetCustomAttribute(typeof(s2industries.ZUGFeRD.EnumStringValueAttribute)) as s2industries.ZUGFeRD.EnumStringValueAttribute;
                    if (esva != null)
                    {
                        wert = esva.Value;
                    }
                }
            }
            catch (Exception ex)
            {
                // A null l_enum_typ throws inside the try and ends here, so the empty string is
                // returned.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, "1");
            }

            esva = null;
            info = null;
            return wert;
        }
    }
}

/*
 * Filters DataTable rows by a VAT rate, optionally also by a category code and an integer level.
 * It also rewrites marked text cells in place to the text between their first two double quotes.
 * Every method has the same shape: a single-pass while loop checks the arguments and breaks out
 * once the shared flag cls_statics.p_eigenschaften.p_stop is set, then a second single-pass loop
 * does the work only if that flag stayed clear. Failed checks report through cls_stop.p_f_err and
 * caught exceptions through cls_try.p_f_err, and both write their result into that shared flag, so
 * the outcome stays in shared state after return. Running counters are passed as text to these
 * reporters to identify which step failed.
 */
using System;
using System.Collections.Generic;
using System.Data;
namespace pelronor
{
    /// <summary>
    /// Holds only static helpers and keeps no state of its own; the state they share is the stop
    /// flag in cls_statics.
    /// </summary>
    class cls_datatable
    {
        /// <summary>
        /// Returns the rows whose rate cell, converted with cls_zahlen.p_f_convert_to_decimal_v1(…,
        /// 2), equals the given rate converted the same way. It returns a zero-length array when
        /// nothing matches and null when a check or step fails. Decimal equality ignores trailing
        /// zeros, so converted values 19 and 19.00 count as equal.
        /// </summary>
        internal static System.Data.DataRow[] p_f_select(DataTable l_tabelle, string l_col_name_mwst_satz, object l_mwst_satz)
        {
            cls_startwerte.p_v_default();
            DataRow[] return_row_array = null;
            DataRow row_cache = null;
            Dictionary<int, DataRow> dataRowList = null;
            decimal mwst_satzdec = 0;
            Boolean fertig = false;
            DataRow[] result_row_array = null;
            int anzahl_einzel = 0;
            int i = 0;
            // try_counter numbers the guarded blocks (1 filtering, 2 copying), and unstop_counter
            // numbers the checks. Here the codes are 1 table null, 2 empty column name, 3 rate
            // null, 4 column missing, 5 filtering failed and 6 copying failed.
            int try_counter = 0;
            int unstop_counter = 0;
            unstop_counter = 0;
            // The validation loop runs while these two bytes are equal, which they are at entry; a
            // failed check breaks out early, and the closing break limits it to one pass.
            byte unstop_do_counter = 1;
            byte unstop_do_counter_unstop = 1;

            while (unstop_do_counter == unstop_do_counter_unstop)
            {
                unstop_counter++;
                if (l_tabelle == null)
                {
                    // The reporter's return value becomes the stop flag, so whether the break
                    // below happens depends on what it returns, not only on the failed test.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", unstop_counter));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                unstop_counter++;
                if (String.IsNullOrEmpty(l_col_name_mwst_satz))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", unstop_counter));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                unstop_counter++;
                if (l_mwst_satz == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", unstop_counter));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                break;
            }
            // Only unstop_do_counter decides whether the work loop runs: it drops to 0 when the
            // stop flag is set, which makes the work loop's condition 1 == 0 false.
            unstop_do_counter_unstop = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                unstop_do_counter = 0;
            }
            byte unstop_while_counter = 1;
            while (unstop_while_counter == unstop_do_counter)
            {
                // A missing column is first logged together with the table name; the same test
                // repeated below then raises the stop, because the log call does not stop anything
                // itself.
                if (!l_tabelle.Columns.Contains(l_col_name_mwst_satz))
                {
                    cls_fehler_loggen.p_f_meldung_loggen("p_f_select" + " - die Tabelle: " + l_tabelle.TableName + " enthält diese Spalte nicht: " + l_col_name_mwst_satz, true);
                }
                unstop_counter++;
                if (!l_tabelle.Columns.Contains(l_col_name_mwst_satz))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", unstop_counter));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                mwst_satzdec = 0;
                // The requested rate is converted once and then compared against each row's
                // converted value inside the loop.
                mwst_satzdec = cls_zahlen.p_f_convert_to_decimal_v1(l_mwst_satz, 2);
                try
                {
                    try_counter++;
                    fertig = false;
                    dataRowList = null;
                    // Matches are keyed by row index; indices are unique within the loop, so Add
                    // never meets a duplicate key.
                    dataRowList = new Dictionary<int, DataRow>();
                    anzahl_einzel = 0;
                    // The row count is read once; an empty table leaves the dictionary empty and
                    // yields a zero-length array, not null.
                    anzahl_einzel = l_tabelle.Rows.Count;
                    i = 0;
                    for (i = 0; i < anzahl_einzel; i++)
                    {
                        row_cache = null;
                        row_cache = l_tabelle.Rows[i];
                        // If the conversion throws for a cell, the catch below turns the whole
                        // call into a failure instead of skipping that row.
                        if ((cls_zahlen.p_f_convert_to_decimal_v1(row_cache[l_col_name_mwst_satz], 2)) != mwst_satzdec)
                        {
                            continue;
                        }
                        dataRowList.Add(i, row_cache);
                    }
                    i = 0;
                    // fertig becomes true only after the last row, so an exception mid-loop leaves
                    // it false and triggers the second report below.
                    fertig = true;
                }
                catch (System.Exception ex)
                {
                    // After an exception both reporters run: this one first, then cls_stop.p_f_err
                    // because fertig stayed false. The latter's result is what finally sits in the
                    // stop flag.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", try_counter));
                }
                unstop_counter++;
                if (!fertig)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", unstop_counter));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                try
                {
                    try_counter++;
                    fertig = false;
                    return_row_array = null;
                    // The array is sized from the match count and filled by enumerating the
                    // dictionary; for example, 3 matches at row indices 0, 4 and 7 give a
                    // 3-element array.
                    return_row_array = new DataRow[dataRowList.Count];
                    i = 0;
                    foreach (KeyValuePair<int, DataRow> row in dataRowList)
                    {
                        return_row_array[i] = row.Value;
                        i++;
                    }
                    fertig = true;
                }
                catch (System.Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", try_counter));
                }
                unstop_counter++;
                if (!fertig)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", unstop_counter));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                // Only this line sets the result, so every break above leaves it null for the
                // caller.
                result_row_array = return_row_array;
                break;
            }
            unstop_while_counter = 0;
            // Clearing these locals does not affect the returned array, which result_row_array
            // still references.
            return_row_array = null;
            row_cache = null;
            dataRowList = null;
            return result_row_array;
        }
        /// <summary>
        /// Applies the same rate filter as the rate-only overload, with a category-code test run
        /// first on each row. Unlike that overload, any failure yields a zero-length array instead
        /// of null, so failure and no matches cannot be told apart by the return value alone, only
        /// by the stop flag.
        /// </summary>
        internal static System.Data.DataRow[] p_f_select(DataTable l_tabelle, string l_col_name_vat_category_code, string l_col_name_mwst_satz, object l_vat_category_code, object l_mwst_satz)
        {
            cls_startwerte.p_v_default();
            DataRow[] return_row_array = null;
            DataRow row_cache = null;
            Dictionary<int, DataRow> dataRowList = null;
            string vat_category_code = null;
            decimal mwst_satzdec = 0;
            Boolean fertig = false;
            DataRow[] result_row_array = null;
            int anzahl_einzel = 0;
            int i = 0;
            int try_counter = 0;
            // Check codes here are 1 table null, 2 and 3 empty column names, 4 and 5 null values,
            // 6 and 7 missing columns, 8 filtering failed and 9 copying failed.
            int unstop_counter = 0;
            result_row_array = null;
            byte unstop_do_counter = 1;
            byte unstop_do_counter_unstop = 1;
            while (unstop_do_counter == unstop_do_counter_unstop)
            {
                unstop_counter++;
                if (l_tabelle == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", unstop_counter));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                unstop_counter++;
                if (String.IsNullOrEmpty(l_col_name_vat_category_code))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", unstop_counter));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                unstop_counter++;
                if (String.IsNullOrEmpty(l_col_name_mwst_satz))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", unstop_counter));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                unstop_counter++;
                if (l_vat_category_code == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", unstop_counter));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                unstop_counter++;
                if (l_mwst_satz == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", unstop_counter));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                break;
            }
            unstop_do_counter_unstop = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                unstop_do_counter = 0;
            }
            byte unstop_while_counter = 1;
            while (unstop_while_counter == unstop_do_counter)
            {
                // Both columns are checked before any row is read, category first; the first
                // missing one ends the loop once the stop flag is set.
                if (!l_tabelle.Columns.Contains(l_col_name_vat_category_code))
                {
                    cls_fehler_loggen.p_f_meldung_loggen("p_f_select" + " - die Tabelle: " + l_tabelle.TableName + " enthält diese Spalte nicht: " + l_col_name_vat_category_code, true);
                }
                unstop_counter++;
                if (!l_tabelle.Columns.Contains(l_col_name_vat_category_code))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", unstop_counter));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                if (!l_tabelle.Columns.Contains(l_col_name_mwst_satz))
                {
                    cls_fehler_loggen.p_f_meldung_loggen("p_f_select" + " - die Tabelle: " + l_tabelle.TableName + " enthält diese Spalte nicht: " + l_col_name_mwst_satz, true);
                }
                unstop_counter++;
                if (!l_tabelle.Columns.Contains(l_col_name_mwst_satz))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", unstop_counter));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                mwst_satzdec = 0;
                mwst_satzdec = cls_zahlen.p_f_convert_to_decimal_v1(l_mwst_satz, 2);

                vat_category_code = string.Empty;
                // The requested code is compared as text; row cells go through the same
                // Convert.ToString, so a string "1" and a cell holding the integer 1 compare
                // equal.
                vat_category_code = Convert.ToString(l_vat_category_code);
                try
                {
                    try_counter++;
                    fertig = false;
                    dataRowList = null;
                    dataRowList = new Dictionary<int, DataRow>();
                    anzahl_einzel = 0;
                    anzahl_einzel = l_tabelle.Rows.Count;
                    i = 0;
                    for (i = 0; i < anzahl_einzel; i++)
                    {
                        row_cache = null;
                        row_cache = l_tabelle.Rows[i];
                        // The string comparison is ordinal and case-sensitive, so "S" does not
                        // match "s". A DBNull cell converts to an empty string and therefore
                        // matches only an empty requested code.
                        if (Convert.ToString(row_cache[l_col_name_vat_category_code]) != vat_category_code)
                        {
                            continue;
                        }
                        // The rate test runs only for rows whose code already matched, so the rate
                        // cell of a non-matching row is never converted.
                        if ((cls_zahlen.p_f_convert_to_decimal_v1(row_cache[l_col_name_mwst_satz], 2)) != mwst_satzdec)
                        {
                            continue;
                        }
                        dataRowList.Add(i, row_cache);
                    }
                    i = 0;
                    fertig = true;
                }
                catch (System.Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", try_counter));
                }
                unstop_counter++;
                if (!fertig)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", unstop_counter));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                try
                {
                    try_counter++;
                    fertig = false;
                    return_row_array = null;
                    return_row_array = new DataRow[dataRowList.Count];
                    i = 0;
                    foreach (KeyValuePair<int, DataRow> row in dataRowList)
                    {
                        return_row_array[i] = row.Value;
                        i++;
                    }
                    fertig = true;
                }
                catch (System.Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", try_counter));
                }
                unstop_counter++;
                if (!fertig)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", unstop_counter));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                result_row_array = return_row_array;
                break;
            }
            unstop_while_counter = 0;
            // This fallback is what turns every failure path into an empty array for this
            // overload.
            if (result_row_array == null)
            {
                result_row_array = new DataRow[0];
            }

            return_row_array = null;
            row_cache = null;
            dataRowList = null;
            return result_row_array;
        }
        /// <summary>
        /// Adds an integer level filter ahead of the category and rate tests, and like the
        /// rate-only overload it returns null on failure. Each row is tested for level, then
        /// category, then rate, and each later test sees only rows that passed the earlier ones.
        /// </summary>
        internal static System.Data.DataRow[] p_f_select(DataTable l_tabelle, string l_col_ebene, string l_col_name_vat_category_code, string l_col_name_mwst_satz, object l_ebene, object l_vat_category_code, object l_mwst_satz)
        {
            cls_startwerte.p_v_default();
            DataRow[] return_row_array = null;
            DataRow row_cache = null;
            Dictionary<int, DataRow> dataRowList = null;
            string vat_category_code = null;
            int ebene = 0;
            decimal mwst_satzdec = 0;
            Boolean fertig = false;
            DataRow[] result_row_array = null;
            int anzahl_einzel = 0;
            int i = 0;
            int try_counter = 0;
            // Check codes are 1 table null, 2 to 4 empty column names (level, category, rate), 5
            // to 7 null values in the same order, 8 to 10 missing columns, 11 filtering failed and
            // 12 copying failed.
            int unstop_counter = 0;
            result_row_array = null;
            byte unstop_do_counter = 1;
            byte unstop_do_counter_unstop = 1;
            while (unstop_do_counter == unstop_do_counter_unstop)
            {
                unstop_counter++;
                if (l_tabelle == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", unstop_counter));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                unstop_counter++;
                if (String.IsNullOrEmpty(l_col_ebene))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", unstop_counter));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                unstop_counter++;
                if (String.IsNullOrEmpty(l_col_name_vat_category_code))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", unstop_counter));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                unstop_counter++;
                if (String.IsNullOrEmpty(l_col_name_mwst_satz))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", unstop_counter));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                unstop_counter++;
                if (l_ebene == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", unstop_counter));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                unstop_counter++;
                if (l_vat_category_code == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", unstop_counter));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                unstop_counter++;
                if (l_mwst_satz == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", unstop_counter));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                break;
            }
            unstop_do_counter_unstop = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                unstop_do_counter = 0;
            }
            byte unstop_while_counter = 1;
            while (unstop_while_counter == unstop_do_counter)
            {
                if (!l_tabelle.Columns.Contains(l_col_ebene))
                {
                    cls_fehler_loggen.p_f_meldung_loggen("p_f_select" + " - die Tabelle: " + l_tabelle.TableName + " enthält diese Spalte nicht: " + l_col_ebene, true);
                }
                unstop_counter++;
                if (!l_tabelle.Columns.Contains(l_col_ebene))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", unstop_counter));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                if (!l_tabelle.Columns.Contains(l_col_name_vat_category_code))
                {
                    cls_fehler_loggen.p_f_meldung_loggen("p_f_select" + " - die Tabelle: " + l_tabelle.TableName + " enthält diese Spalte nicht: " + l_col_name_vat_category_code, true);
                }
                unstop_counter++;
                if (!l_tabelle.Columns.Contains(l_col_name_vat_category_code))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", unstop_counter));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                if (!l_tabelle.Columns.Contains(l_col_name_mwst_satz))
                {
                    cls_fehler_loggen.p_f_meldung_loggen("p_f_select" + " - die Tabelle: " + l_tabelle.TableName + " enthält diese Spalte nicht: " + l_col_name_mwst_satz, true);
                }
                unstop_counter++;
                if (!l_tabelle.Columns.Contains(l_col_name_mwst_satz))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", unstop_counter));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                ebene = 0;
                // Convert.ToInt32 accepts a string "3" or a double 3.0 as 3, and it rounds half to
                // even, so 2.5 becomes 2. This conversion sits outside the try blocks.
                ebene = Convert.ToInt32(l_ebene);

                mwst_satzdec = 0;
                mwst_satzdec = cls_zahlen.p_f_convert_to_decimal_v1(l_mwst_satz, 2);

                vat_category_code = string.Empty;
                vat_category_code = Convert.ToString(l_vat_category_code);
                try
                {
                    try_counter++;
                    fertig = false;
                    dataRowList = null;
                    dataRowList = new Dictionary<int, DataRow>();
                    anzahl_einzel = 0;
                    anzahl_einzel = l_tabelle.Rows.Count;
                    i = 0;
                    for (i = 0; i < anzahl_einzel; i++)
                    {
                        row_cache = null;
                        row_cache = l_tabelle.Rows[i];
                        // Cells go through the same Convert.ToInt32, so a cell holding 2.5 matches
                        // level 2. A DBNull cell throws InvalidCastException, which the catch
                        // turns into a failure of the whole call.
                        if (Convert.ToInt32(row_cache[l_col_ebene]) != ebene)
                        {
                            continue;
                        }
                        if (Convert.ToString(row_cache[l_col_name_vat_category_code]) != vat_category_code)
                        {
                            continue;
                        }
                        if ((cls_zahlen.p_f_convert_to_decimal_v1(row_cache[l_col_name_mwst_satz], 2)) != mwst_satzdec)
                        {
                            continue;
                        }
                        dataRowList.Add(i, row_cache);
                    }
                    i = 0;
                    fertig = true;
                }
                catch (System.Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", try_counter));
                }
                unstop_counter++;
                if (!fertig)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", unstop_counter));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                try
                {
                    try_counter++;
                    fertig = false;
                    return_row_array = null;
                    return_row_array = new DataRow[dataRowList.Count];
                    i = 0;
                    foreach (KeyValuePair<int, DataRow> row in dataRowList)
                    {
                        return_row_array[i] = row.Value;
                        i++;
                    }
                    fertig = true;
                }
                catch (System.Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", try_counter));
                }
                unstop_counter++;
                if (!fertig)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", unstop_counter));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                result_row_array = return_row_array;
                break;
            }
            unstop_while_counter = 0;

            return_row_array = null;
            row_cache = null;
            dataRowList = null;
            return result_row_array;
        }

        /// <summary>
        /// For each row and each listed column index, replaces a non-null cell whose text contains
        /// "identifier" with the text between its first two double quotes, changing l_tabelle in
        /// place. Returns the same table on success and null on failure; rows changed before an
        /// exception stay changed.
        /// </summary>
        internal static System.Data.DataTable p_f_dt_texte_korrigieren_identifier(System.Data.DataTable l_tabelle, List<int> l_liste_spaltennumern)
        {
            cls_startwerte.p_v_default();
            object Source_cache = null;
            string s_cache = null;
            int pos_ss = 0;
            int pos_es = 0;
            Boolean fertig = false;
            DataTable daten = null;
            int try_counter = 0;
            daten = null;
            // Check codes are 1 table null, 2 column list null and 3 rewriting failed.
            int unstop_counter = 0;
            byte unstop_do_counter = 1;
            byte unstop_while_counter = 1;
            byte unstop_do_counter_unstop = 1;

            while (unstop_do_counter == unstop_do_counter_unstop)
            {
                unstop_counter++;
                if (l_tabelle == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", unstop_counter));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                unstop_counter++;
                if (l_liste_spaltennumern == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", unstop_counter));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                break;
            }
            unstop_do_counter_unstop = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                unstop_do_counter = 0;
            }
            while (unstop_while_counter == unstop_do_counter)
            {
                try
                {
                    try_counter++;
                    fertig = false;
                    // Columns are addressed by index; an index outside the table's columns throws
                    // and is caught below as a failure of the whole pass.
                    foreach (DataRow row in l_tabelle.Rows)
                    {
                        foreach (int spalte in l_liste_spaltennumern)
                        {
                            Source_cache = null;
                            Source_cache = row[spalte];
                            // Null cells are skipped before conversion, so they are never written
                            // back.
                            if (Source_cache == DBNull.Value)
                            {
                                continue;
                            }
                            s_cache = String.Empty;
                            s_cache = Convert.ToString(Source_cache);
                            // The marker test is ordinal and case-sensitive; cells without the
                            // marker keep their value.
                            if (!s_cache.Contains("identifier"))
                            {
                                continue;
                            }
                            pos_ss = 0;
                            // For example, in id "ABC" identifier the first quote is at 3, so
                            // pos_ss is 4. The next quote is at 7, and the substring of length 3
                            // is ABC.
                            pos_ss = s_cache.IndexOf("\"");
                            pos_ss = pos_ss + 1;
                            pos_es = 0;
                            pos_es = s_cache.IndexOf("\"", pos_ss);
                            // A negative pos_es means no closing quote. With no quote at all,
                            // pos_ss was -1 + 1 = 0 and the search found nothing; with a single
                            // quote, nothing follows it. In either case the cell is kept.
                            if (pos_es < 0)
                            {
                                continue;
                            }
                            Source_cache = s_cache.Substring(pos_ss, pos_es - pos_ss);
                            // Writing during the foreach over Rows changes only cell values, not
                            // the row collection, so enumeration continues. A string that the
                            // column's type cannot take throws here and fails the pass.
                            row[spalte] = Source_cache;
                        }
                    }
                    fertig = true;
                }
                catch (System.Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", try_counter));
                }
                unstop_counter++;
                if (!fertig)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", unstop_counter));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                // The caller gets back the very table it passed in, now altered.
                daten = l_tabelle;
                break;
            }
            unstop_while_counter = 0;
            Source_cache = null;
            return daten;
        }
    }
}

/*
 * Releases disposable objects used elsewhere in the program, with one static helper per type:
 * binding sources, datasets, tables and columns, streams and readers, tasks, graphics, Firebird
 * transactions, commands, connections, adapters and readers, processes and web objects. Each
 * helper returns a null argument unchanged. Otherwise it calls Dispose inside a try block, and on
 * an exception it passes that exception and a position string to cls_try.p_f_err and stores the
 * result in cls_statics.p_eigenschaften.p_stop, so the exception does not escape. Setting the
 * parameter to null changes only the local copy, so a caller's variable changes only through x =
 * p_f_dispose_x(x); some helpers return null and others return the same disposed reference. Only
 * the transaction helper acts on the object before Dispose, with a possible rollback and a warning
 * dialog.
 */
using FirebirdSql.Data.FirebirdClient;               //FbConnection......
using System;                                        //Exception
using System.Data;                                   //DataSet, Datatable , Datarow, DataColumn.......
using System.Diagnostics;                            //Process
using System.IO;                                     //StreamReader 
using System.Net;                                    //HttpWebResponse...
using System.Threading.Tasks;                      //Task
using System.Windows.Forms;
using System.Xml;

namespace pelronor
{
    /// <summary>
    /// Holds only static members and keeps no state of its own; its one shared side effect is
    /// writing cls_statics.p_eigenschaften.p_stop when a Dispose call throws.
    /// </summary>
    class cls_dispose                               //symedex
    {
        /// <summary>
        /// Disposes a BindingSource and returns null, so a caller that assigns the result is left
        /// with a cleared variable; a null argument comes straight back as null.
        /// </summary>
        internal static BindingSource p_f_dispose_binding_source(BindingSource l_binding_source)
        {
            if (l_binding_source == null)
            {
                return l_binding_source;
            }
            else
            {
                // l_int stays 0 in this helper, so a failing Dispose reports the text "0" to
                // p_f_err; helpers that increment it before Dispose report "1" instead.
                int l_int = 0;

                try
                {
                    l_binding_source.Dispose();
                }
                catch (Exception l_exception)
                {
                    // The exception is swallowed after reporting, so the method still reaches the
                    // null return below even when Dispose failed.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_exception, false, true, false, String.Format("{0}", l_int));
                }

                // Clears only the local parameter; the caller sees null through the return value
                // alone.
                l_binding_source = null;
                return l_binding_source;
            }
        }

        /// <summary>
        /// Same pattern for a DataSet: Dispose, report any exception with position "0", and return
        /// null.
        /// </summary>
        internal static DataSet p_f_dispose_dataset(DataSet l_dataset)
        {
            if (l_dataset == null)
            {
                return l_dataset;
            }
            else
            {
                int l_int = 0;

                try
                {
                    l_dataset.Dispose();
                }
                catch (Exception l_exception)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_exception, false, true, false, String.Format("{0}", l_int));
                }

                l_dataset = null;
                return l_dataset;
            }
        }

        internal static DataTable p_f_dispose_datatable(DataTable l_tabelle)
        {

            if (l_tabelle == null)
            {
                return l_tabelle;
            }
            else
            {
                int l_int = 0;

                try
                {
                    // l_int goes from 0 to 1 before Dispose, so an exception thrown by
                    // DataTable.Dispose reaches p_f_err with the text "1".
                    l_int++;
                    l_tabelle.Dispose();
                }
                catch (Exception l_exception)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_exception, false, true, false, String.Format("{0}", l_int));
                }

                l_tabelle = null;
                return l_tabelle;
            }
        }

        /// <summary>
        /// Disposes a cls_tabelle but returns the same reference rather than null, so after x =
        /// p_f_dispose_cls_tabelle(x) the variable is still non-null and points to the disposed
        /// object; a null check cannot tell that it was released.
        /// </summary>
        internal static cls_tabelle p_f_dispose_cls_tabelle(cls_tabelle l_cls_tabelle)
        {
            if (l_cls_tabelle == null)
            {
                return l_cls_tabelle;
            }
            else
            {
                int l_int = 0;

                try
                {
                    l_int++;
                    l_cls_tabelle.Dispose();
                }
                catch (Exception l_exception)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_exception, false, true, false, String.Format("{0}", l_int));
                }

                return l_cls_tabelle;
            }
        }

        /// <summary>
        /// Returns the disposed DataColumn itself, like the cls_tabelle helper; an exception from
        /// Dispose is reported with position "1".
        /// </summary>
        internal static DataColumn p_f_dispose_datacolumn(DataColumn l_datacolumn)
        {
            if (l_datacolumn == null)
            {
                return l_datacolumn;
            }
            else
            {
                int l_int = 0;

                try
                {
                    l_int++;
                    l_datacolumn.Dispose();
                }
                catch (Exception l_exception)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_exception, false, true, false, String.Format("{0}", l_int));
                }

                return l_datacolumn;
            }
        }

        /// <summary>
        /// Disposing a StreamWriter first flushes its buffer to the underlying stream, so a write
        /// error can surface here and is reported with position "1"; the writer itself is returned,
        /// not null.
        /// </summary>
        internal static System.IO.StreamWriter p_f_dispose_streamwriter(StreamWriter l_stream_writer)
        {
            if (l_stream_writer == null)
            {
                return l_stream_writer;
            }
            else
            {
                int l_int = 0;

                try
                {
                    l_int++;
                    l_stream_writer.Dispose();
                }
                catch (Exception l_exception)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_exception, false, true, false, String.Format("{0}", l_int));
                }

                return l_stream_writer;
            }
        }

        /// <summary>
        /// Disposing the reader also closes the stream it wraps unless it was created to leave that
        /// stream open; the same reader reference is returned.
        /// </summary>
        internal static System.IO.StreamReader p_f_dispose_streamreader(StreamReader l_stream_reader)
        {
            if (l_stream_reader == null)
            {
                return l_stream_reader;
            }
            else
            {
                int l_int = 0;

                try
                {
                    l_int++;
                    l_stream_reader.Dispose();
                }
                catch (Exception l_exception)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_exception, false, true, false, String.Format("{0}", l_int));
                }

                return l_stream_reader;
            }
        }

        /// <summary>
        /// Unlike the reader and writer helpers, this one returns null after disposing the stream;
        /// a failure is reported with position "1".
        /// </summary>
        internal static System.IO.Stream p_f_dispose_stream(System.IO.Stream l_stream)
        {
            if (l_stream == null)
            {
                return l_stream;
            }
            else
            {
                int l_int = 0;

                try
                {
                    l_int++;
                    l_stream.Dispose();
                }
                catch (Exception l_exception)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_exception, false, true, false, String.Format("{0}", l_int));
                }

                l_stream = null;
                return l_stream;
            }
        }

        /// <summary>
        /// Returns the same XmlReader reference after Dispose; a failure is reported with position
        /// "1".
        /// </summary>
        internal static XmlReader p_f_dispose_xmlreader(XmlReader l_xml_reader)
        {
            if (l_xml_reader == null)
            {
                return l_xml_reader;
            }
            else
            {
                int l_int = 0;

                try
                {
                    l_int++;
                    l_xml_reader.Dispose();
                }
                catch (Exception l_exception)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_exception, false, true, false, String.Format("{0}", l_int));
                }
                return l_xml_reader;
            }
        }

        /// <summary>
        /// Task.Dispose throws InvalidOperationException for a task that has not yet completed;
        /// that exception is caught and reported with position "1", and the still-running task is
        /// returned unchanged.
        /// </summary>
        internal static Task p_f_dispose_task(Task l_task)
        {
            if (l_task == null)
            {
                return l_task;
            }
            else
            {
                int l_int = 0;

                try
                {
                    l_int++;
                    l_task.Dispose();
                }
                catch (Exception l_exception)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_exception, false, true, false, String.Format("{0}", l_int));
                }

                return l_task;
            }
        }

        /// <summary>
        /// Releases the GDI+ resources of the Graphics object and returns the same reference; a
        /// failure is reported with position "1".
        /// </summary>
        internal static System.Drawing.Graphics p_f_dispose_graphics(System.Drawing.Graphics l_graphics)
        {
            if (l_graphics == null)
            {
                return l_graphics;
            }
            else
            {
                int l_int = 0;

                try
                {
                    l_int++;
                    l_graphics.Dispose();
                }
                catch (Exception l_exception)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_exception, false, true, false, String.Format("{0}", l_int));
                }

                return l_graphics;
            }
        }

        /// <summary>
        /// Optionally rolls back a Firebird transaction, then disposes it and returns null.
        /// </summary>
        internal static FbTransaction p_f_dispose_fb_transaction(FbTransaction l_fb_transaction)
        {
            if (l_fb_transaction == null)
            {
                return l_fb_transaction;
            }
            else
            {
                // A rollback happens only when the isolation level is not ReadCommitted and
                // Connection is non-null. For example, a ReadCommitted transaction, or one whose
                // Connection is null, goes straight to Dispose with no dialog.
                if (l_fb_transaction.IsolationLevel == IsolationLevel.ReadCommitted || l_fb_transaction.Connection == null)
                {
                }
                else
                {
                    // The warning dialog is shown before Rollback is called, so the user sees the
                    // rollback message even if Rollback then throws.
                    cls_msgbox.p_f_frm_msgbox_warnung_ok
                        ("Transaction wurde rückgängig gemacht (Rollback).", true, null, true);
                    // Rollback sits outside the try block, so an exception from it leaves this
                    // method at once, Dispose is skipped, and the caller receives that exception
                    // instead of a null return.
                    l_fb_transaction.Rollback();
                }

                // l_int is never incremented here, so a failing Dispose reports "0".
                int l_int = 0;

                try
                {
                    l_fb_transaction.Dispose();
                }
                catch (Exception exception)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(exception, false, true, false, String.Format("{0}", l_int));
                }

                l_fb_transaction = null;
                return l_fb_transaction;
            }
        }

        /// <summary>
        /// Disposes a Firebird command and returns null; because l_int stays 0, any failure is
        /// reported with position "0".
        /// </summary>
        internal static FbCommand p_f_dispose_fb_command(FbCommand l_fb_command)
        {
            if (l_fb_command == null)
            {
                return l_fb_command;
            }
            else
            {
                int l_int = 0;

                try
                {
                    l_fb_command.Dispose();
                }
                catch (System.Exception l_exception)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_exception, false, true, false, String.Format("{0}", l_int));
                }

                l_fb_command = null;
                return l_fb_command;
            }
        }

        /// <summary>
        /// Disposing an FbConnection also closes it if it is still open; the method returns null,
        /// and a failure is reported with position "0".
        /// </summary>
        internal static FbConnection p_f_dispose_fb_connection(FbConnection l_fb_connection)
        {
            if (l_fb_connection == null)
            {
                return l_fb_connection;
            }
            else
            {
                int l_int = 0;

                try
                {
                    l_fb_connection.Dispose();
                }
                catch (System.Exception l_exception)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_exception, false, true, false, String.Format("{0}", l_int));
                }

                l_fb_connection = null;
                return l_fb_connection;
            }
        }

        /// <summary>
        /// Disposes a Firebird data adapter and returns null; a failure is reported with position
        /// "0".
        /// </summary>
        internal static FbDataAdapter p_f_dispose_fb_data_adapter(FbDataAdapter l_fb_data_adapter)
        {
            if (l_fb_data_adapter == null)
            {
                return l_fb_data_adapter;
            }
            else
            {
                int l_int = 0;

                try
                {
                    l_fb_data_adapter.Dispose();
                }
                catch (System.Exception l_exception)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_exception, false, true, false, String.Format("{0}", l_int));
                }

                l_fb_data_adapter = null;
                return l_fb_data_adapter;
            }
        }

        /// <summary>
        /// Disposing the data reader closes it; the method returns null, and a failure is reported
        /// with position "0".
        /// </summary>
        internal static FbDataReader p_f_dispose_fb_datareader(FbDataReader l_fb_datareader)
        {
            if (l_fb_datareader == null)
            {
                return l_fb_datareader;
            }
            else
            {
                int l_int = 0;

                try
                {
                    l_fb_datareader.Dispose();
                }
                catch (System.Exception exception)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(exception, false, true, false, String.Format("{0}", l_int));
                }

                l_fb_datareader = null;
                return l_fb_datareader;
            }
        }

        /// <summary>
        /// Process.Dispose releases only the resources held by this Process object, and the
        /// operating-system process itself keeps running; the method returns null.
        /// </summary>
        internal static Process p_f_dispose_process(Process l_process)
        {
            if (l_process == null)
            {
                return l_process;
            }
            else
            {
                int l_int = 0;
                try
                {
                    l_process.Dispose();
                }
                catch (Exception l_exception)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_exception, false, true, false, String.Format("{0}", l_int));
                }

                l_process = null;
                return l_process;
            }
        }

        /// <summary>
        /// Disposes a WebClient and returns null; a failure is reported with position "0".
        /// </summary>
        internal static WebClient p_f_dispose_web_client(WebClient l_webclient)
        {
            if (l_webclient == null)
            {
                return l_webclient;
            }
            else
            {
                int l_int = 0;

                try
                {
                    l_webclient.Dispose();
                }
                catch (Exception l_exception)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_exception, false, true, false, String.Format("{0}", l_int));
                }

                l_webclient = null;
                return l_webclient;
            }
        }

        /// <summary>
        /// Disposing the response closes it together with its response stream; the method returns
        /// null, and a failure is reported with position "0".
        /// </summary>
        internal static HttpWebResponse p_f_dispose_web_response(HttpWebResponse l_web_response)
        {
            if (l_web_response == null)
            {
                return l_web_response;
            }
            else
            {
                int l_int = 0;

                try
                {
                    l_web_response.Dispose();
                }
                catch (Exception l_exception)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_exception, false, true, false, String.Format("{0}", l_int));
                }
                l_web_response = null;
                return l_web_response;
            }
        }
    }
}

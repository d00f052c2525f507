/*
 * Runs a one-pass startup check that first resets the global start values and then, unless the
 * global stop flag is already set, queries the calling assembly and every assembly loaded in the
 * current AppDomain through reflection. The single pass is built from a for loop whose condition
 * only matches once, with a try/catch around the reflection calls. Any exception, or a pass that
 * does not reach its end, goes to two error routines whose results overwrite
 * cls_statics.p_eigenschaften.p_stop. It returns true only when the pass completed and the stop
 * flag is still clear.
 */
using System;
using System.Reflection;
using System.Resources;

namespace pelronor
{
    internal class cls_dll_check
    {
        // ------------------------
        internal static bool p_f_reference_check()
        {
            // Globale Programmstartwerte zuruecksetzen
            cls_startwerte.p_v_default();

            AssemblyName[] lar_AssemblyName = null;
            AssemblyName[] lar_AssemblyName_2 = null;
            Module[] lar_Module = null;
            Assembly[] here_Assembly = null;

            ResourceManager env_assembly_resources = null;

            System.Reflection.Assembly env_asm_current_executing_assembly = null;
            System.Reflection.Assembly env_asm_current_entry_assembly = null;
            System.Reflection.Assembly env_asm_CallingAssembly = null;

            Assembly here_AssemblyX = null;

            string[] lar_string;

            //
            bool env_retval = false;
            bool env_ok = false;

            int env_idx = 0;
            int env_startup_step = 0;
            int env_loop_ende = 0;

            byte env_status_stop = 0;
            byte env_loop_run = 0;
            byte env_idx_byte = 0;

            env_retval = false;


            // funktions schleife
            env_status_stop = 1;

            // env_status_stop is 1 here, so this while loop runs exactly once, raising
            // env_idx_byte from 1 to 2; the next line puts it back to 0 so the later increment
            // yields 1.
            env_idx_byte = 1;
            while (env_idx_byte == env_status_stop)
            {
                env_idx_byte++;
            }
            env_idx_byte = 0;


            // A stop flag that is already set turns env_status_stop into 0, so the for condition 1
            // == 0 fails at once, the body never runs and env_retval stays false.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                env_status_stop = 0;
            }
            // funktions schleife
            for (env_loop_run = 1; env_loop_run == env_status_stop; env_loop_run++)
            {
                // The body runs at most once: env_loop_run starts at 1, becomes 2 after one pass
                // and then no longer equals env_status_stop; break only leaves that single pass
                // early.
                try
                {
                    // env_startup_step becomes 1 and is passed as text to cls_try.p_f_err, so a
                    // caught exception is reported with the step "1".
                    env_startup_step += 1;
                    env_ok = false;


                    // ResourceManager
                    env_assembly_resources = null; env_assembly_resources = pelronor.Properties.Resources.ResourceManager;

                    //
                    // Aufrufenden Assemblies
                    //
                    env_asm_current_executing_assembly = Assembly.GetExecutingAssembly();
                    env_asm_current_entry_assembly = Assembly.GetEntryAssembly();
                    // GetCallingAssembly gives the assembly whose method called
                    // p_f_reference_check, so the reference, module and resource queries below
                    // describe that caller, not necessarily this assembly.
                    env_asm_CallingAssembly = System.Reflection.Assembly.GetCallingAssembly();


                    // ---------------------
                    // Einstimmen auf die Pruefung
                    // ---------------------

                    // dies ist das aufrufende Programm
                    lar_AssemblyName = env_asm_CallingAssembly.GetReferencedAssemblies();

                    // Module des aufrufenden Programms
                    lar_Module = env_asm_CallingAssembly.GetModules();

                    // Ressourcen des aufrufenden Programms
                    lar_string = env_asm_CallingAssembly.GetManifestResourceNames();

                    // Im Hauptprogramm geladen Assemblies
                    here_Assembly = AppDomain.CurrentDomain.GetAssemblies();

                    //
                    env_loop_ende = 0;
                    env_loop_ende = here_Assembly.Length;
                    // Asks each loaded assembly for its referenced assembly names; an exception
                    // from any of them jumps to the catch and leaves env_ok false.
                    for (env_idx = 0; env_idx < env_loop_ende; env_idx++)
                    {
                        here_AssemblyX = null;

                        here_AssemblyX = here_Assembly[env_idx];

                        lar_AssemblyName_2 = null;
                        lar_AssemblyName_2 = here_AssemblyX.GetReferencedAssemblies();
                    }
                    env_idx = 0;

                    env_ok = true;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{env_startup_step}");
                }
                // env_idx_byte goes from 0 to 1 here and becomes the step text for
                // cls_stop.p_f_err. After an exception both error calls run, and the second result
                // decides p_stop.
                env_idx_byte++;
                if (!env_ok)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{env_idx_byte}");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                // Reached only when the pass finished and neither error call set the stop flag.
                env_retval = true;
            }
            env_loop_run = 0;   // Start Fehlstatus zuruecksetzen


            // Releasing the locals has no effect on the result, which depends only on env_retval.
            env_assembly_resources = null;

            env_asm_current_executing_assembly = null;
            env_asm_current_entry_assembly = null;
            env_asm_CallingAssembly = null;

            here_AssemblyX = null;
            lar_string = null;

            lar_AssemblyName = null;
            lar_AssemblyName_2 = null;
            lar_Module = null;
            here_Assembly = null;

            return env_retval;
        }
    }
}

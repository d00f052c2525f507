// Stand-in: gives PDFsharp the font files directly, because its own way to read them goes through the Windows GDI, which Mono lacks.
using System;
using System.Collections.Generic;
using System.IO;
using PdfSharp.Fonts;

namespace pelronor
{
    /// <summary>
    /// Looks for the font file of a family in the font folders of the system: first a file
    /// named like the family (e.g. arial.ttf, arialbd.ttf), else DejaVu Sans, which fontconfig
    /// also uses for Arial on Linux.
    /// </summary>
    internal class cls_pdf_schriften : IFontResolver
    {
        private static readonly object pr_sperre = new object();
        private static bool pr_eingerichtet = false;
        private readonly Dictionary<string, string> pr_dic_dateien = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Sets the resolver once; a resolver set elsewhere stays.
        /// </summary>
        internal static void p_v_einrichten()
        {
            lock (pr_sperre)
            {
                if (pr_eingerichtet) { return; }
                if (GlobalFontSettings.FontResolver == null)
                {
                    GlobalFontSettings.FontResolver = new cls_pdf_schriften();
                }
                pr_eingerichtet = true;
            }
        }

        internal cls_pdf_schriften()
        {
            List<string> l_ordner = new List<string>();

            l_ordner.Add(Environment.GetFolderPath(Environment.SpecialFolder.Fonts));
            l_ordner.Add("/usr/share/fonts");
            l_ordner.Add("/usr/local/share/fonts");
            l_ordner.Add(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".fonts"));

            foreach (string l_pfad in l_ordner)
            {
                if (string.IsNullOrEmpty(l_pfad) || !Directory.Exists(l_pfad)) { continue; }
                try
                {
                    foreach (string l_datei in Directory.GetFiles(l_pfad, "*.ttf", SearchOption.AllDirectories))
                    {
                        string l_name = Path.GetFileNameWithoutExtension(l_datei);
                        if (!pr_dic_dateien.ContainsKey(l_name)) { pr_dic_dateien.Add(l_name, l_datei); }
                    }
                }
                catch (Exception l_ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, "1");
                }
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            string l_name = null;
            string l_datei = null;

            l_name = familyName.Replace(" ", string.Empty);
            l_datei = pr_f_datei(isBold ? new string[] { l_name + "bd", l_name + "-Bold", "DejaVuSans-Bold" } : new string[] { l_name, l_name + "-Regular", "DejaVuSans" });
            if (l_datei == null) { return null; }
            return new FontResolverInfo(l_datei);
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(faceName);
        }

        private string pr_f_datei(string[] l_namen)
        {
            foreach (string l_name in l_namen)
            {
                if (pr_dic_dateien.ContainsKey(l_name)) { return pr_dic_dateien[l_name]; }
            }
            return null;
        }
    }
}

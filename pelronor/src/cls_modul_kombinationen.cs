/*
 * Keeps a fixed table that pairs module-combination keys with four-letter license codes and looks
 * codes up in both directions. Each key is "X" followed by letters from A to G in ascending order.
 * p_f_lizenzcodes_initialisieren builds the table into the shared dictionary
 * cls_statics.p_eigenschaften.p_dic_code_modul. Both lookup methods read that same dictionary, so
 * it must run before either of them. p_f_finde_code_zu_modulkombination maps a key to its code
 * through the dictionary indexer, and p_f_finde_modulkombination_zu_code scans the values to map a
 * code back to its key; neither reads the static properties or instance fields, which spell out
 * the same pairs as named members.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace pelronor
{
    /// <summary>
    /// The three methods are static and need no instance of this class; only the instance fields
    /// below belong to an instance.
    /// </summary>
    class cls_modul_kombinationen
    {
        /// <summary>
        /// Each get-only static property returns a string equal to its own name, set once by the
        /// auto-property initializer, and the instance fields below take their values from them.
        /// The dictionary in p_f_lizenzcodes_initialisieren uses string literals instead of these
        /// properties, so changing a value here does not change the table the lookups use.
        /// </summary>
        internal static string ABDE { get; } = "ABDE";

        internal static string AGBI { get; } = "AGBI";

        internal static string AHSZ { get; } = "AHSZ";

        internal static string ANID { get; } = "ANID";

        internal static string ATDH { get; } = "ATDH";

        internal static string AVRR { get; } = "AVRR";

        internal static string BFER { get; } = "BFER";

        internal static string BFGU { get; } = "BFGU";

        internal static string CFRS { get; } = "CFRS";

        internal static string DFJH { get; } = "DFJH";

        internal static string DGJL { get; } = "DGJL";

        internal static string DGRE { get; } = "DGRE";

        internal static string DHRE { get; } = "DHRE";

        internal static string DJGK { get; } = "DJGK";

        internal static string DRGB { get; } = "DRGB";

        internal static string EDGD { get; } = "EDGD";

        internal static string EORO { get; } = "EORO";

        internal static string EOZO { get; } = "EOZO";

        internal static string ERCV { get; } = "ERCV";

        internal static string ERDF { get; } = "ERDF";

        internal static string ESDF { get; } = "ESDF";

        internal static string EZIP { get; } = "EZIP";

        internal static string FARB { get; } = "FARB";

        internal static string FVVN { get; } = "FVVN";

        internal static string GHGH { get; } = "GHGH";

        internal static string GNFE { get; } = "GNFE";

        internal static string GNKR { get; } = "GNKR";

        internal static string HBST { get; } = "HBST";

        internal static string HNSF { get; } = "HNSF";

        internal static string IDHZ { get; } = "IDHZ";

        internal static string INFR { get; } = "INFR";

        internal static string INGR { get; } = "INGR";

        internal static string INSR { get; } = "INSR";

        internal static string INSZ { get; } = "INSZ";

        internal static string ISFZ { get; } = "ISFZ";

        internal static string ISMN { get; } = "ISMN";

        internal static string ISMS { get; } = "ISMS";

        internal static string ISNZ { get; } = "ISNZ";

        internal static string IUJG { get; } = "IUJG";

        internal static string IZHG { get; } = "IZHG";

        internal static string JKDH { get; } = "JKDH";

        internal static string JSIN { get; } = "JSIN";

        internal static string KJHH { get; } = "KJHH";

        internal static string KKUS { get; } = "KKUS";

        internal static string KLHD { get; } = "KLHD";

        internal static string KSAI { get; } = "KSAI";

        internal static string LAUI { get; } = "LAUI";

        internal static string LINB { get; } = "LINB";

        internal static string LOGG { get; } = "LOGG";

        internal static string NAGR { get; } = "NAGR";

        internal static string NBDS { get; } = "NBDS";

        internal static string NMSH { get; } = "NMSH";

        internal static string NORV { get; } = "NORV";

        internal static string NVRT { get; } = "NVRT";

        internal static string NZVR { get; } = "NZVR";

        internal static string OAMZ { get; } = "OAMZ";

        internal static string OBRS { get; } = "OBRS";

        internal static string OIKJ { get; } = "OIKJ";

        internal static string OIUG { get; } = "OIUG";

        internal static string OJGR { get; } = "OJGR";

        internal static string OJKH { get; } = "OJKH";

        internal static string OJKN { get; } = "OJKN";

        internal static string OJRV { get; } = "OJRV";

        internal static string OKMH { get; } = "OKMH";

        internal static string OKNG { get; } = "OKNG";

        internal static string OMSK { get; } = "OMSK";

        internal static string ONFR { get; } = "ONFR";

        internal static string ONSZ { get; } = "ONSZ";

        internal static string ONVD { get; } = "ONVD";

        internal static string OSNE { get; } = "OSNE";

        internal static string OSNT { get; } = "OSNT";

        internal static string OSNU { get; } = "OSNU";

        internal static string OURT { get; } = "OURT";

        internal static string PIZT { get; } = "PIZT";

        internal static string PLMJ { get; } = "PLMJ";

        internal static string PMNZ { get; } = "PMNZ";

        internal static string POWM { get; } = "POWM";

        internal static string PSNO { get; } = "PSNO";

        internal static string QWAS { get; } = "QWAS";

        internal static string QWYX { get; } = "QWYX";

        internal static string RFGD { get; } = "RFGD";

        internal static string RFVG { get; } = "RFVG";

        internal static string RGND { get; } = "RGND";

        internal static string RTFG { get; } = "RTFG";

        internal static string RTVB { get; } = "RTVB";

        internal static string SDBI { get; } = "SDBI";

        internal static string SGKI { get; } = "SGKI";

        internal static string SGLK { get; } = "SGLK";

        internal static string SIKM { get; } = "SIKM";

        internal static string SLHG { get; } = "SLHG";

        internal static string SOHG { get; } = "SOHG";

        internal static string TENO { get; } = "TENO";

        internal static string TGBJ { get; } = "TGBJ";

        internal static string TGFV { get; } = "TGFV";

        internal static string TGNJ { get; } = "TGNJ";

        internal static string TJFD { get; } = "TJFD";

        internal static string TSBN { get; } = "TSBN";

        internal static string TZBN { get; } = "TZBN";

        internal static string TZGH { get; } = "TZGH";

        internal static string UHNB { get; } = "UHNB";

        internal static string UIJK { get; } = "UIJK";

        internal static string UINM { get; } = "UINM";

        internal static string UJNI { get; } = "UJNI";

        internal static string UNBS { get; } = "UNBS";

        internal static string USBZ { get; } = "USBZ";

        internal static string UXIS { get; } = "UXIS";

        internal static string VAGT { get; } = "VAGT";

        internal static string VNMT { get; } = "VNMT";

        internal static string VVGT { get; } = "VVGT";

        internal static string VXYZ { get; } = "VXYZ";

        internal static string WCVC { get; } = "WCVC";

        internal static string WESD { get; } = "WESD";

        internal static string WEXC { get; } = "WEXC";

        internal static string WGSD { get; } = "WGSD";

        internal static string WSDO { get; } = "WSDO";

        internal static string WWNN { get; } = "WWNN";

        internal static string XBMI { get; } = "XBMI";

        internal static string XNCH { get; } = "XNCH";

        internal static string ZUHJ { get; } = "ZUHJ";

        internal static string ZUJG { get; } = "ZUJG";

        internal static string ZUNM { get; } = "ZUNM";

        /// <summary>
        /// Instance fields named after the combination keys, each holding the property for its
        /// code. Every field matches one Add call in p_f_lizenzcodes_initialisieren, key for name
        /// and code for value; for example, XAB holds GNKR just as the entry "XAB" does. Because
        /// the pairs are written out twice, changing a pair means editing it here and in the Add
        /// call, or the two copies drift apart.
        /// </summary>
        string X = KKUS;
        string XA = AGBI;
        string XB = SOHG;
        string XC = LOGG;
        string XD = UXIS;
        string XE = HBST;
        string XF = OJKN;
        string XG = AVRR;
        /// <summary>
        /// Keys are grouped by letter count: the lone X, then single letters, then pairs, and so on
        /// up to all seven at XABCDEFG. Within a key the letters stay in ascending order, so a
        /// caller must build keys in that order; "XBA" is not in the table, while "XAB" is.
        /// </summary>
        string XAB = GNKR;
        string XBC = ABDE;
        string XCD = OURT;
        string XDE = INGR;
        string XEF = LINB;
        string XFG = VAGT;
        string XAC = NAGR;
        string XBD = VVGT;
        string XCE = PMNZ;
        string XDF = PLMJ;
        string XEG = HNSF;
        string XAD = OBRS;
        string XBE = FARB;
        string XCF = WCVC;
        string XDG = ONSZ;
        string XAE = UJNI;
        string XBF = VXYZ;
        string XCG = SGKI;
        string XAF = ANID;
        string XBG = UNBS;
        string XAG = TENO;
        string XABC = WWNN;
        string XBCD = NZVR;
        string XCDE = OAMZ;
        string XDEF = NBDS;
        string XEFG = PSNO;
        string XACD = NORV;
        string XADE = ISMS;
        string XAEF = VNMT;
        string XAFG = DGJL;
        string XABD = SGLK;
        string XABE = EZIP;
        string XABF = XBMI;
        string XABG = WSDO;
        string XBDE = OSNT;
        string XBEF = ISNZ;
        string XBFG = TSBN;
        string XCEF = OMSK;
        string XCFG = XNCH;
        string XDFG = DJGK;
        string XACE = EOZO;
        string XADF = PIZT;
        string XAEG = POWM;
        string XBCE = SDBI;
        string XBCF = FVVN;
        string XBCG = SLHG;
        string XCDF = EORO;
        string XCDG = RGND;
        string XDEG = ISFZ;
        string XACF = NVRT;
        string XACG = IUJG;
        string XADG = UHNB;
        string XABCD = ONVD;
        string XBCDE = DHRE;
        string XCDEF = IZHG;
        string XDEFG = DRGB;
        string XACDE = TJFD;
        string XADEF = DGRE;
        string XAEFG = GNFE;
        string XABDE = OJKH;
        string XABEF = TGFV;
        string XABFG = GHGH;
        string XABCE = INFR;
        string XABCF = ESDF;
        string XABCG = CFRS;
        string XBDEF = OJGR;
        string XBEFG = OJRV;
        string XCEFG = JSIN;
        string XBCEF = BFER;
        string XBCFG = JKDH;
        string XCDFG = OSNE;
        string XBCDF = ISMN;
        string XBCDG = BFGU;
        string XCDEG = DFJH;
        string XACEF = USBZ;
        string XACFG = KSAI;
        string XADFG = IDHZ;
        string XACDF = WGSD;
        string XACDG = KLHD;
        string XADEG = UIJK;
        string XABDF = TZGH;
        string XABDG = RTVB;
        string XABEG = WEXC;
        string XACEG = OIKJ;
        string XABCDE = TGNJ;
        string XBCDEF = INSR;
        string XCDEFG = EDGD;
        string XACDEF = TGBJ;
        string XADEFG = RFGD;
        string XABDEF = SIKM;
        string XABEFG = OKNG;
        string XABCEF = KJHH;
        string XABCFG = OSNU;
        string XABCDF = AHSZ;
        string XABCDG = LAUI;
        string XBDEFG = OIUG;
        string XBCEFG = ONFR;
        string XBCDFG = ZUJG;
        string XBCDEG = OKMH;
        string XACEFG = INSZ;
        string XACDFG = UINM;
        string XACDEG = ZUHJ;
        string XABDFG = TZBN;
        string XABDEG = RTFG;
        string XABCEG = WESD;
        string XABCDEF = RFVG;
        string XBCDEFG = NMSH;
        string XACDEFG = ATDH;
        string XABDEFG = ZUNM;
        string XABCEFG = ERCV;
        string XABCDFG = ERDF;
        string XABCDEG = QWYX;
        string XABCDEFG = QWAS;

        /// <summary>
        /// Builds the key-to-code table. It calls cls_startwerte.p_v_default, then puts a new
        /// Dictionary into p_dic_code_modul and adds every pair with a literal key and code. A
        /// fresh dictionary is made on each call, so calling this twice does not trigger the
        /// ArgumentException that Add raises for a repeated key. Code that kept a reference to the
        /// earlier dictionary still sees that earlier instance, not the new one.
        /// </summary>
        internal static bool p_f_lizenzcodes_initialisieren()
        {
            cls_startwerte.p_v_default();
            bool l_funktion_geklappt = false;
            // The dictionary uses the default string comparer, which is ordinal and
            // case-sensitive, so "xab" finds nothing and only the exact uppercase keys below
            // match.
            cls_statics.p_eigenschaften.p_dic_code_modul = new Dictionary<string, string>();
            // The bare "X" with no letters after it is a key of its own, paired with KKUS. It is
            // also the first entry added.
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("X", "KKUS");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XA", "AGBI");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XB", "SOHG");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XC", "LOGG");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XD", "UXIS");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XE", "HBST");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XF", "OJKN");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XG", "AVRR");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XAB", "GNKR");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XBC", "ABDE");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XCD", "OURT");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XDE", "INGR");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XEF", "LINB");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XFG", "VAGT");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XAC", "NAGR");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XBD", "VVGT");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XCE", "PMNZ");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XDF", "PLMJ");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XEG", "HNSF");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XAD", "OBRS");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XBE", "FARB");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XCF", "WCVC");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XDG", "ONSZ");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XAE", "UJNI");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XBF", "VXYZ");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XCG", "SGKI");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XAF", "ANID");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XBG", "UNBS");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XAG", "TENO");
            // Three-letter combinations begin here; like every group, they use the same
            // letter-ordering rule as the field list above.
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XABC", "WWNN");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XBCD", "NZVR");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XCDE", "OAMZ");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XDEF", "NBDS");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XEFG", "PSNO");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XACD", "NORV");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XADE", "ISMS");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XAEF", "VNMT");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XAFG", "DGJL");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XABD", "SGLK");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XABE", "EZIP");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XABF", "XBMI");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XABG", "WSDO");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XBDE", "OSNT");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XBEF", "ISNZ");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XBFG", "TSBN");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XCEF", "OMSK");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XCFG", "XNCH");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XDFG", "DJGK");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XACE", "EOZO");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XADF", "PIZT");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XAEG", "POWM");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XBCE", "SDBI");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XBCF", "FVVN");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XBCG", "SLHG");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XCDF", "EORO");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XCDG", "RGND");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XDEG", "ISFZ");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XACF", "NVRT");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XACG", "IUJG");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XADG", "UHNB");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XABCD", "ONVD");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XBCDE", "DHRE");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XCDEF", "IZHG");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XDEFG", "DRGB");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XACDE", "TJFD");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XADEF", "DGRE");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XAEFG", "GNFE");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XABDE", "OJKH");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XABEF", "TGFV");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XABFG", "GHGH");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XABCE", "INFR");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XABCF", "ESDF");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XABCG", "CFRS");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XBDEF", "OJGR");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XBEFG", "OJRV");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XCEFG", "JSIN");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XBCEF", "BFER");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XBCFG", "JKDH");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XCDFG", "OSNE");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XBCDF", "ISMN");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XBCDG", "BFGU");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XCDEG", "DFJH");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XACEF", "USBZ");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XACFG", "KSAI");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XADFG", "IDHZ");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XACDF", "WGSD");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XACDG", "KLHD");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XADEG", "UIJK");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XABDF", "TZGH");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XABDG", "RTVB");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XABEG", "WEXC");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XACEG", "OIKJ");
            // Six-letter combinations begin here; each leaves out exactly one of the letters A to
            // G.
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XABCDE", "TGNJ");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XBCDEF", "INSR");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XCDEFG", "EDGD");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XACDEF", "TGBJ");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XADEFG", "RFGD");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XABDEF", "SIKM");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XABEFG", "OKNG");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XABCEF", "KJHH");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XABCFG", "OSNU");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XABCDF", "AHSZ");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XABCDG", "LAUI");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XBDEFG", "OIUG");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XBCEFG", "ONFR");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XBCDFG", "ZUJG");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XBCDEG", "OKMH");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XACEFG", "INSZ");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XACDFG", "UINM");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XACDEG", "ZUHJ");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XABDFG", "TZBN");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XABDEG", "RTFG");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XABCEG", "WESD");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XABCDEF", "RFVG");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XBCDEFG", "NMSH");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XACDEFG", "ATDH");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XABDEFG", "ZUNM");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XABCEFG", "ERCV");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XABCDFG", "ERDF");
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XABCDEG", "QWYX");
            // The entry holding every letter from A to G is added last. A new pair added to this
            // list needs a key that is not already present; otherwise Add throws
            // ArgumentException, the remaining entries are never added, and the shared dictionary
            // stays partly filled.
            cls_statics.p_eigenschaften.p_dic_code_modul.Add("XABCDEFG", "QWAS");
            // l_funktion_geklappt is set to false above and nothing in this method changes it, so
            // this return always yields false. An exception from Add leaves the method before it
            // reaches this line.
            return l_funktion_geklappt;
        }

        /// <summary>
        /// Returns the code stored for a combination key. For example, "XAB" yields "GNKR" and
        /// "XABCDEFG" yields "QWAS". The dictionary indexer throws KeyNotFoundException for a key
        /// that is not in the table, such as lowercase or out-of-order letters, and
        /// ArgumentNullException for a null key. This lookup does not fall back to an empty string
        /// the way the reverse lookup does.
        /// </summary>
        internal static string p_f_finde_code_zu_modulkombination(string l_modulkombination)
        {
            cls_startwerte.p_v_default();
            string l_lizenzcode = null;
            // The empty string set here is replaced by the indexer result on the next line before
            // any return, so a caller never receives it from this method.
            l_lizenzcode = string.Empty;
            // Reads the shared dictionary directly, so p_f_lizenzcodes_initialisieren must have
            // filled it before this line runs.
            l_lizenzcode = cls_statics.p_eigenschaften.p_dic_code_modul[l_modulkombination];
            return l_lizenzcode;
        }

        /// <summary>
        /// Reverse lookup: l_modulkombination is compared against the codes stored as dictionary
        /// values, and the key of the matching entry is returned. For example, "GNKR" passes over
        /// earlier entries until it reaches the pair ("XAB", "GNKR") and returns "XAB". When
        /// nothing matches, including a null or lowercase argument, the loop ends and string.Empty
        /// comes back instead of an exception, so callers must test for the empty result.
        /// </summary>
        internal static string p_f_finde_modulkombination_zu_code(string l_modulkombination)
        {
            cls_startwerte.p_v_default();
            string l_lizenzcode = null;
            l_lizenzcode = string.Empty;
            // A Dictionary only indexes by key, so finding a value takes a walk over every entry
            // until a match is found, and the cost grows with the table size.
            foreach (KeyValuePair<string, string> l_key_value_pair in cls_statics.p_eigenschaften.p_dic_code_modul)
            {
                // String != compares contents ordinally and case-sensitively; a null argument
                // never equals any stored code, so every entry is skipped.
                if (l_key_value_pair.Value != l_modulkombination)
                    continue;
                // The first matching entry wins, and break ends the scan there. If two keys ever
                // shared a code, the key returned would depend on the order in which the
                // dictionary enumerates its entries.
                l_lizenzcode = l_key_value_pair.Key;
                break;
            }
            // Holds either the matching key or string.Empty; the method never returns null,
            // because the local is set to string.Empty before the loop.
            return l_lizenzcode;
        }
    }
}

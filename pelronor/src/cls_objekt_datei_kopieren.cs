/*
 * Holds an old and a new file name as a pair, both supplied together through the constructor and
 * afterwards readable and settable separately.
 */
namespace pelronor
{
    class cls_objekt_datei_kopieren
    {
        internal string p_alter_name { get; set; } = default;
        internal string p_neuer_name { get; set; } = default;


        internal cls_objekt_datei_kopieren(string l_alter_name , string l_neuer_name)
        {
            this.p_alter_name = string.Empty;
            this.p_alter_name = l_alter_name;

            this.p_neuer_name = string.Empty;
            this.p_neuer_name = l_neuer_name;
        }

    }
}

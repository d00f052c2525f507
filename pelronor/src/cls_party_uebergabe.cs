/*
 * Carries a ZUGFeRD Party and a System.Type value together as one object; both are set in the
 * constructor and can be replaced later.
 */
namespace pelronor
{
    internal class cls_party_uebergabe
    {
        internal s2industries.ZUGFeRD.Party p_zgf_party { get; set; } = null;

        internal System.Type p_BG_typ { get; set; } = null;


        internal cls_party_uebergabe(s2industries.ZUGFeRD.Party l_zgf_party, System.Type l_BG_typ)
        {
            // Job
            p_zgf_party = null;
            p_zgf_party = l_zgf_party;

            p_BG_typ = null;
            p_BG_typ = l_BG_typ;
        }
    }
}

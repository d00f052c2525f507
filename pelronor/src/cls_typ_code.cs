namespace pelronor
{
    internal class cls_typ_code
    {
        //this is a complex element with attributes
        //its physical representation in XML is a string and it represents a single value chosen from a list
        //it is the success case of validation if the XML element representing this value contains a value from the list

        //attributes:
        //listID: this attribute is giving a name of the list from which the XML element value has been chosen
        //        this attribute has values defined in UBL, and they are associated
        //        with code lists part of the UBL distribution.  This means, for examples, that in UBL in the Invoiice XML schema
        //        XMl element DocumentTypeCode can only have value 82 if we have an attribute listID="DocumentTypeCode"
        //listVersionID: not significant, could be mm1 or P3, it have a single value proposed in UBL 2.1 part 3
        //               it is not affecting the contents, just note the version of the code list
        //listName: source of the list, for UBL it is 'unclt'
        //listAgencyName: the name of the agency maintaing the code list, for UBL it is 'UN/CEFACT'
        //listSchemeURI: links to where the code list is defined
        //listAgencyID: the ID (in UN terms) for the agency maintianing the code list belongs to, for UBL it is "6"
        //listURI: URI for this element
        //name: a human-readable name for this element
        //languageID: localization, in UBL customization form IG defines all values in English
        //            the 'name' field introduced to human users in a localized language
        //identificationSchemeAgencyLocation

        //AN-BT-195-T043
        //this is defined as the base type for all attributes BT-195, BT-196, BT-197
        public cls_typ_code()
        {

        }
    }
}

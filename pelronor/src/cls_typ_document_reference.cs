namespace pelronor
{
    internal class cls_typ_document_reference
    {
        //this is a complex element with attributes
        //its physical representation in XML is a string of text referencing the referneced document
        //and its satellite information
        //this aggregate is used to represent documnet references, such as those occuring in invoice billing reference sections

        //attributes:
        //uri: a reliable identifier that can be resolved into an internet media type
        //schemeAgencyID: the ID (in UN terms) for the agency that allocates identifiers to schemes

        public cls_typ_document_reference()
        {

        }
    }
}

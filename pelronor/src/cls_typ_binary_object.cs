namespace pelronor
{
    internal class cls_typ_binary_object
    {
        //this is a complex element with attributes
        //its physical representation in XML is a string where application requires
        //and can be considered an external linke to related information - such as attached report, signature, etc.

        //attributes:
        //            encodingCode: what approach has been used to encode the binary object
        //            characterSetCode: in that binary object
        //            mimeCode: telling the object is for
        //            filename: what extension to use if the binary object is stored as a file and the user wants to give a name
        //            uri: given value in this XML element is a URI

        public cls_typ_binary_object()
        {

        }
    }
}

namespace pelronor
{
    internal class cls_typ_identifier
    {
        //this is a complex element with attributes
        //it is not physically represented in the XML as an XML element
        //since it is always instanciated as part of another aggregate
        //the containing aggregate is instanciating the identifier for the purpose of addressing.

        //            Identifier types that uniquely identify a "thing"
        public cls_typ_identifier()
        {

        }
    }
}

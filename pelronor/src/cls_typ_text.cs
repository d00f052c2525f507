/*
 * Declares an empty text type whose constructor sets no state.
 */
namespace pelronor
{
    internal class cls_typ_text
    {
        public cls_typ_text()
        {

        }
    }
}

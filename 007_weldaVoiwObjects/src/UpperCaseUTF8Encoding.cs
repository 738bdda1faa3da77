/*
 * A UTF-8 encoding whose HeaderName, BodyName and WebName come back in upper case, for instance
 * "UTF-8" instead of "utf-8". XmlWriter puts WebName in the XML declaration, so output written
 * with this encoding declares encoding="UTF-8".
 */
using System.Text;

namespace weldaVo.iwObjects
{
    public class UpperCaseUTF8Encoding : UTF8Encoding
    {
        public UpperCaseUTF8Encoding(bool shouldEmitBom)
            : base(shouldEmitBom)
        {

        }
        public override string HeaderName
        {
            get
            {
                return base.HeaderName.ToUpper();
            }
        }

        public override string BodyName
        {
            get
            {
                return base.BodyName.ToUpper();
            }

        }

        public override string WebName
        {
            get
            {
                return base.WebName.ToUpper();
            }
        }

    }
}

/*
 * Caches four shared objects behind static getters. Each getter reads the matching type's Instance
 * on first use, keeps it in a static field, and returns the cached value on later reads. The
 * private constructor means this class is only used through these getters.
 */
namespace RenteLio.Properties.Resource
{
    public class PropResource
    {
        private static PropCopyCat m_copyCat;
        private static PropRipCut m_ripCut;
        private static PropRipPrn m_ripPrn;

        private static PropResourceDef m_resourceDef;

        private PropResource()
        {
        }
        public static PropCopyCat propCopyCat
        {
            //プロパティ(ビジネスルール)
            get
            {
                // If Instance ever returned null, the field would stay null and Instance would be
                // read again on the next call.
                if (PropResource.m_copyCat == null)
                {
                    PropResource.m_copyCat = PropCopyCat.Instance;
                }
                return PropResource.m_copyCat;
            }
        }

        public static PropRipPrn propRipPrn
        {
            //プロパティ(ビジネスルール)
            get
            {
                if (PropResource.m_ripPrn == null)
                {
                    PropResource.m_ripPrn = PropRipPrn.Instance;
                }
                return PropResource.m_ripPrn;
            }
        }

        public static PropRipCut propRipCut
        {
            //プロパティ(Ripカット)
            get
            {
                if (PropResource.m_ripCut == null)
                {
                    PropResource.m_ripCut = PropRipCut.Instance;
                }
                return PropResource.m_ripCut;
            }
        }

        public static PropResourceDef propResourceDef
        {
            get
            {
                if (PropResource.m_resourceDef == null)
                {
                    // PropResourceDef.Instance builds its object only once, so this getter and
                    // direct Instance reads return the same object.
                    PropResource.m_resourceDef = PropResourceDef.Instance;
                }
                return PropResource.m_resourceDef;
            }
        }

    }
}

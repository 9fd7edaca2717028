/*
 * Holds the cancel key and format-version settings in one instance that is created lazily.
 * propMyFormatVersion keeps the value loaded at construction, while propFormatVersion starts equal
 * to it and can be reassigned.
 */
using RenteLio.ComConst;


namespace RenteLio.Properties.Resource
{
    public class PropRipCut
    {
        
        private string _ctsPropMyFormatVersion;



        private static PropRipCut _singlton;

        private string _ctsCancelKey;
        private string _ctsFormatVersion;


        /// <summary>
        /// Private, so instances come only from Instance. The format version is copied from the
        /// value loaded here, so the two version properties match until propFormatVersion is set.
        /// </summary>
        private PropRipCut()
        {
            _ctsPropMyFormatVersion = (string)XmlParam.v.hn();
            _ctsCancelKey   = AbComConst.INI_CANCELLEY;
            _ctsFormatVersion = _ctsPropMyFormatVersion;
        }

        /// <summary>
        /// Creates the instance on the first read; every later read returns that same object.
        /// </summary>
        public static PropRipCut Instance
        {
            get 
            {
                if( PropRipCut._singlton == null )
                {
                    PropRipCut._singlton = new PropRipCut();
                }
                return PropRipCut._singlton;
            }
        }


        public string propCancelKey
        {
            get 
            {
                return _ctsCancelKey;
            }
            set 
            {
                _ctsCancelKey = value;
            }
        }

        public string propFormatVersion
        {
            get 
            {
                return _ctsFormatVersion;
            }
            set 
            {
                _ctsFormatVersion = value;
            }
        }

        public string propMyFormatVersion
        {
            get
            {
                return this._ctsPropMyFormatVersion;
            }
        }
    }
}

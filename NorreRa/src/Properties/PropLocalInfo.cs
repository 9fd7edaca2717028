/*
 * Holds one MAC address string, which starts empty and can be read or replaced through its
 * property.
 */
namespace NorreRa.Properties {
    public class PropLocalInfo {
        private string mMacAdd;

        public PropLocalInfo()		// constructor
        {
            mMacAdd = "";
        }

        // MAC address
        public string propMacAdd {
            get{ return mMacAdd; }
            set{ mMacAdd = value; }
        }
    }
}

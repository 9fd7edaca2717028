/*
 * Keeps the local MAC address text; it starts empty rather than null, but the setter stores
 * whatever it is given, null included.
 */
namespace RenteLio.Properties
{
    public class PropLocalInfo
    {
        private string m_macAdd; //MACアドレス情報

        public PropLocalInfo()
        {
            this.m_macAdd = "";
        }

        public string propMacAdd
        {
            get
            {
                return this.m_macAdd;
            }
            set
            {
                this.m_macAdd = value;
            }
        }
    }
}

/*
 * Model condition whose SetCondition assigns no error-page names, leaving whatever the base class
 * holds.
 */
namespace TelriVik.Firmware
{
    public class Model000000 : AbCondition
    {
        public Model000000(string modelName)
        {
            InitializeCondition(modelName, resourceKeySuffix);
        }

        public override void SetCondition()
        {
            // なし
        }
    }
}

namespace TelriVik.Firmware
{
    public class Model000000 : AbCondition
    {
        public Model000000(string modelName)
        {
            w(modelName, cb);
        }

        public override void SetCondition()
        {
            // なし
        }
    }
}

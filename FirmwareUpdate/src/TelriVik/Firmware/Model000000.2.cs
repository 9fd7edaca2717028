/*
 * A default model condition: it initializes with the base class's shared resource key suffix and
 * leaves every branch value in SetCondition unset.
 */
namespace TelriVik.Firmware
{
	using System.Windows.Forms;
	using RenteLio.Util;
	using RenteLio;

	public class Model000000 : AbCondition
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="modelName"></param>
        public Model000000(string modelName)
        {
			InitializeCondition(modelName, AbCondition.resourceKeySuffix);
		}
		/// <summary>
		/// 条件分岐情報セット
		/// </summary>
		public override void SetCondition()
		{
		}
	}
}

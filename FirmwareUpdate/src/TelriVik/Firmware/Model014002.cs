/*
 * Sets up one printer model's condition. The constructor passes the model name and a StringTable
 * string to InitializeCondition. SetCondition turns on IsSwichButton_2Type and builds three
 * error-info page names by appending conditionCode to fixed base names.
 */
using System.Drawing.Text;
using FirmwareUpdate;
namespace TelriVik.Firmware
{
	public class Model014002 : AbCondition
	{

		public Model014002(string modelName)
		{
			InitializeCondition(modelName, (string)StringTable.StringAt17410Length12());
		}
		
		public override void SetCondition()
		{
			ConditionHelper.ApplyCondition(this);
		}


		class ConditionHelper
		{
			static internal string ConcatErrorInfoRestart1(string fileName,string code)
			{
				return fileName + code;
			}
			static internal string ConcatErrorInfoRestart(string fileName,string code)
			{
				return fileName + code;
			}
			static internal string ConcatErrorInfoRestart2(string fileName,string code)
			{
				return fileName + code;
			}

			/// <summary>
			/// All three helpers only concatenate. A null code counts as empty under string +, so
			/// the page name is then just the base name.
			/// </summary>
			static internal void ApplyCondition(object condition)
			{
				((AbCondition)condition).IsSwichButton_2Type = true;
				((AbCondition)condition).ReStart1_ErrInfopage
					= ConcatErrorInfoRestart1(FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1,
					((AbCondition)condition).conditionCode);
				((AbCondition)condition).ConfirmUpdate_ErrInfopage
					= ConcatErrorInfoRestart(FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE,
					((AbCondition)condition).conditionCode);
				((AbCondition)condition).ReStart2_ErrInfopage
					= ConcatErrorInfoRestart2(FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2,
					((AbCondition)condition).conditionCode);
			}
		}

	}
}

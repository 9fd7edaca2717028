/*
 * Runs one wizard page: it builds a WzdPanelPageSendParam panel and fills its three message labels
 * with localized text. The panel-building override stores the panel in an inherited field, and z
 * later casts it back, so the panel must be built before z runs. Every method here uses the same
 * pattern. An EllerenException named from className plus a method suffix logs entry and exit, and
 * the method returns true only if its body finishes. Failures are reported rather than rethrown.
 * The pre- and post-processing hooks hand off to the nested Handler, whose methods only log and
 * return true.
 */
using System;
using System.Windows.Forms;
using RenteLio;
using System.Resources;
using SolmeBex;
using TelriVik.Firmware;
using RenteLio.Localize;
using RenteLio.EllerenExcept;
namespace FirmwareUpdate
{
	class SendPageCtrl : AbWzdCtrl
	{
		public SendPageCtrl()
		{
			// className starts the log context of every method in this class, so it is set before
			// anything else.
			className = (string)StringTable.StringAt9360Length42();
			// These inherited page settings differ from UpdatePageCtrl's (18 and 17 here, 14 and
			// 13 there, and several flags differ), so compare both pages when changing one.
			__n3fa3454d96333fde8d620741 = 18;
			__nc5383d74e734367e19be43f8 = 17;
			__n616640bdbdbc96da3e7e3c80 = false;
			__n3d3349087c730588af439d31 = false;
			__n533d2978eadb09ee0026ac71 = true;
			__n401df8852b47f7aaf76f2d73 = true;
			__ndbc95e79fb9bd86347b16794 = false;
			__nb5da8e88f67daa8c2746bbdd = true;
			__ndfd7d29c05086126e73ea61d = true;
			__n9649ab416e87a58af2d1df7b = false;
			
			// The captions are looked up once here and the resulting strings are stored.
			__n3804750dd9dabb8f909b2f7a
				= PropLocalize.propLiteral.getString(
				(string)StringTable.DecodeText017());
			
			__nbb0cd9a692cca395308cff9a
				= PropLocalize.propLiteral.getString(
				(string)StringTable.DecodeText018());
			
			__nbd8140fadb68551617b361fe
				= PropLocalize.propLiteral.getString(
				(string)StringTable.DecodeText019());
			
			__nbfe45deaec55893893ba27fa = true;
		}
		protected override bool __n354f1a6f3a95332079c1475b()
		{
			// ret stays false unless the try body reaches its end, so any caught failure makes the
			// caller see false.
			bool ret = false;
			EllerenException ellerenEx
				= new EllerenException(className + (string)StringTable.DecodeText015());

			try
			{
				// The finally block writes the matching exit log even when the body throws.
				ellerenEx.NtLogOut(1, (string)StringTable.DecodeText005());

				// z casts this field back to WzdPanelPageSendParam, so it must hold that type when
				// z runs.
				__n63c094373a4b57e1d7c51a7a
					= new WzdPanelPageSendParam();
				
				ret = true;
			}
			catch (EllerenException mex)
			{
				// Errors already raised as EllerenException report themselves, and any other
				// exception is wrapped with its message and shown in a dialog.
				mex.NtOutwithMode();
			}
			catch (Exception e)
			{
				ellerenEx.SetParameter(e.Message);
				ellerenEx.NtErrOutWithDialog();
			}
			finally
			{
				ellerenEx.NtLogOut(1, (string)StringTable.DecodeText006());
			}

			return ret;
		}
		protected override bool z()
		{
			bool ret = false;
			WzdPanelPageSendParam free_ctrl = null;
			
			EllerenException ellerenEx
				= new EllerenException(className + (string)StringTable.DecodeText009());

			try
			{
				ellerenEx.NtLogOut(1, (string)StringTable.DecodeText005());

				// If the panel was never built, the cast yields null and the first label call
				// throws; the error is caught below and z returns false.
				free_ctrl
					= (WzdPanelPageSendParam)this.
					__n63c094373a4b57e1d7c51a7a;
				
				free_ctrl.localizeLbPageMsg1(
					PropLocalize.propLiteral.getString(
					(string)StringTable.StringAt84Length40()));
				
				free_ctrl.localizeLbPageMsg2(
					PropLocalize.propLiteral.getString(
					(string)StringTable.DecodeText252()));
				
				free_ctrl.localizeLbPageMsg3(
					PropLocalize.propLiteral.getString(
					(string)StringTable.StringAt20754Length40()));
				
				ret = true;
			}
			catch (EllerenException mex)
			{
				mex.NtOutwithMode();
			}
			catch (Exception e)
			{
				ellerenEx.SetParameter(e.Message);
				ellerenEx.NtErrOutWithDialog();
			}
			finally
			{
				ellerenEx.NtLogOut(1, (string)StringTable.DecodeText006());
			}

			return ret;
		}
		
		/// <summary>
		/// Both hooks only log entry and exit through Handler and return true.
		/// </summary>
		public override bool preProcessing()
		{
			return Handler.RunSendPreProcessing(this);
		}
		
		public override bool postProcessing()
		{
			return Handler.RunSendPostProcessing(this);
		}
		
		private string className;

		/// <summary>
		/// Handler takes the page as object and casts it outside the try block, so passing anything
		/// but a SendPageCtrl throws an InvalidCastException that these catch blocks never see.
		/// </summary>
		class Handler
		{
			static internal bool RunSendPreProcessing(object _this)
			{
				bool ret = false;
				string th_nm
					= ((SendPageCtrl)_this).className + (string)StringTable.DecodeText007();

				EllerenException ellerenEx
					= new EllerenException(th_nm);

				try
				{
					ellerenEx.NtLogOut(1, (string)StringTable.DecodeText005());
					ret = true;
				}
				catch (EllerenException mex)
				{
					mex.NtOutwithMode();
				}
				catch (Exception e)
				{
					ellerenEx.SetParameter(e.Message);
					ellerenEx.NtErrOutWithDialog();
				}
				finally
				{
					ellerenEx.NtLogOut(1, (string)StringTable.DecodeText006());
				}

				return ret;
			}
			static internal bool RunSendPostProcessing(object _this)
			{
				bool ret = false;
				string th_nm
					= ((SendPageCtrl)_this).className + (string)StringTable.DecodeText004();

				EllerenException ellerenEx
					= new EllerenException(th_nm);
				try
				{
					ellerenEx.NtLogOut(1, (string)StringTable.DecodeText005());
					ret = true;
				}
				catch (EllerenException mex)
				{
					mex.NtOutwithMode();
				}
				catch (Exception e)
				{
					ellerenEx.SetParameter(e.Message);
					ellerenEx.NtErrOutWithDialog();
				}
				finally
				{
					ellerenEx.NtLogOut(1, (string)StringTable.DecodeText006());
				}
				return ret;
			}
		}
	}
}

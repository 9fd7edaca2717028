using System;
using System.Windows.Forms;

namespace Wizard
{
	internal class ProxyOptionPage : BelroRa.AbWzdCtrl
	{
		private string className;

		public ProxyOptionPage()
		{
			className = (string)StringDecoder.DecodeStringAt2828();

			__n3fa3454d96333fde8d620741 = 4;
			__nc5383d74e734367e19be43f8 = 2;
			__n616640bdbdbc96da3e7e3c80 = false;
			__n3d3349087c730588af439d31 = false;
			__n533d2978eadb09ee0026ac71 = true;
			__n401df8852b47f7aaf76f2d73 = true;
			__ndbc95e79fb9bd86347b16794 = true;
			__n3804750dd9dabb8f909b2f7a = NorreRa.Localize.PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt410());
			__nbb0cd9a692cca395308cff9a = NorreRa.Localize.PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt482());
			__nbd8140fadb68551617b361fe = NorreRa.Localize.PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt624());
			__nbfe45deaec55893893ba27fa = true;
		}

		protected override bool TryCreateMethodPage()
		{
			bool ret = false;
			NorreRa.EllerenExcept.EllerenException  ellerenEx = new NorreRa.EllerenExcept.EllerenException( className + (string)StringDecoder.DecodeStringAt2774());

			try
			{
				ellerenEx.NtLogOut( 1, (string)StringDecoder.DecodeStringAt2106());
				__n63c094373a4b57e1d7c51a7a      = new TelriVik.Program.WzdPanelPageOptMethod();
				ret	= true;
			}
			catch (NorreRa.EllerenExcept.EllerenException e1)
			{
				e1.NtOutwithMode();
			}
			catch (Exception e2)
			{
				ellerenEx.SetParameter( e2.Message);
				ellerenEx.NtErrOutWithDialog();
			}
			finally
			{
				ellerenEx.NtLogOut( 1, (string)StringDecoder.DecodeStringAt1612());
			}

			return  ret;
		}
		public override bool postProcessing()
		{
			bool  ret = false;
			NorreRa.EllerenExcept.EllerenException  ellerenEx = new NorreRa.EllerenExcept.EllerenException( className + (string)StringDecoder.ή());

			try
			{
				ellerenEx.NtLogOut( 1, (string)StringDecoder.DecodeStringAt2106());
				this.propNextPanelPageNo	= 4;
				ret	= true;
			}
			catch (NorreRa.EllerenExcept.EllerenException e1)
			{
				e1.NtOutwithMode();
			}
			catch (Exception e2)
			{
				ellerenEx.SetParameter( e2.Message);
				ellerenEx.NtErrOutWithDialog();
			}
			finally
			{
				ellerenEx.NtLogOut( 1, (string)StringDecoder.DecodeStringAt1612());
			}

			return  ret;
		}
	}
}

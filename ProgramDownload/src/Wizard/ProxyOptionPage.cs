/*
 * Defines the wizard page registered third, as page 2: when the base class asks for its panel it
 * builds a WzdPanelPageOptMethod control, and after the page is done it sends the wizard on to
 * page 4. Both overrides follow the same pattern: log entry, do the work, report any exception
 * through an EllerenException tagged with the class name, and log exit.
 */
using System;
using System.Windows.Forms;

namespace Wizard
{
	internal class ProxyOptionPage : SolmeBex.AbWzdCtrl
	{
		private string className;

		public ProxyOptionPage()
		{
			className = (string)StringDecoder.DecodeStringAt2828();

			// Page 2 with next page 4 match pnOptionMethod and pnFileCreate in
			// WizardManagerPage.PanelPage.
			wzdPnlPangeNextNo = 4;
			wzdPnlPageNo = 2;
			isBackground = false;
			isLastPanel = false;
			isNextButton = true;
			isBackButton = true;
			isCancelButton = true;
			nameNextButton = RenteLio.Localize.PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt410());
			nameBackButton = RenteLio.Localize.PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt482());
			nameCancelButton = RenteLio.Localize.PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt624());
			isDisplayBackCtrl = true;
		}

		protected override bool createPanelPage()
		{
			bool ret = false;
			// Built before the try so the generic catch can attach the message and the finally can
			// log exit with the same context.
			RenteLio.EllerenExcept.EllerenException  ellerenEx = new RenteLio.EllerenExcept.EllerenException( className + (string)StringDecoder.DecodeStringAt2774());

			try
			{
				ellerenEx.NtLogOut( 1, (string)StringDecoder.DecodeStringAt2106());
				objUserControl      = new TelriVik.Program.WzdPanelPageOptMethod();
				ret	= true;
			}
			catch (RenteLio.EllerenExcept.EllerenException e1)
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
			RenteLio.EllerenExcept.EllerenException  ellerenEx = new RenteLio.EllerenExcept.EllerenException( className + (string)StringDecoder.DecodePostProcessSuffix());

			try
			{
				ellerenEx.NtLogOut( 1, (string)StringDecoder.DecodeStringAt2106());
				// Set unconditionally, so leaving this page always goes to page 4, the same value
				// the constructor sets.
				this.propNextPanelPageNo	= 4;
				ret	= true;
			}
			catch (RenteLio.EllerenExcept.EllerenException e1)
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

/*
 * Builds the wizard by registering one controller per page with the base manager. PanelPage
 * numbers the eight pages from start to end, and createWzdCtrl registers eight controllers in that
 * order, so each controller's position lines up with its enum value; ProxyOptionPage, registered
 * third, declares page 2 itself.
 */
using System;
using System.Windows.Forms;

namespace Wizard
{
	internal class WizardManagerPage : SolmeBex.AbWzdCtrlManager
	{
		public enum	PanelPage
		{
			pnStart                       = 0,
			pnOptionProxy                 = 1,
			pnOptionMethod                = 2,
			pnSearch                      = 3,
			pnFileCreate                  = 4,
			pnSelect                      = 5,
			pnDownload                    = 6,
			pnEnd                         = 7
		}

		private string className;

		public WizardManagerPage()
		{
			className = (string)StringDecoder.DecodeStringAt4282();
		}

		protected override bool createWzdCtrl()
		{
			bool	ret	= true;
			RenteLio.EllerenExcept.EllerenException  ellerenEx	= 
				new RenteLio.EllerenExcept.EllerenException( className + (string)StringDecoder.DecodeStringAt3540());

			try
			{
				ellerenEx.NtLogOut( 1, (string)StringDecoder.DecodeStringAt2106());
				//	ウィザード起動画面作成
				this.registerWzdCtrls( new StartPageController() ) ;
				// The proxy-option controller is given pnSearch (3) here, and pnOptionProxy (1)
				// and pnStart (0) through setPageNo below, before it is registered.
				SolmeBex.WzdCtrlOptionProxy  wzdCtrlOption	= 
					new SolmeBex.WzdCtrlOptionProxy( ( int)PanelPage.pnSearch);
				wzdCtrlOption.setPageNo( ( int)PanelPage.pnOptionProxy, ( int)PanelPage.pnStart);
				this.registerWzdCtrls( wzdCtrlOption       ) ;
				this.registerWzdCtrls( new ProxyOptionPage()             ) ;
				this.registerWzdCtrls( new WizardPanelController()             ) ;
				this.registerWzdCtrls( new d()             ) ;
				this.registerWzdCtrls( new PageSelectWizardCtrl()             ) ;
				this.registerWzdCtrls( new DownloadWizardCtrl()             ) ;
				this.registerWzdCtrls( new WizardEndController()               ) ;
			}
			catch (RenteLio.EllerenExcept.EllerenException e1)
			{
				e1.NtOutwithMode();
				// Any exception skips the remaining registrations, and the false result reports
				// the failed build to the caller.
				ret	= false;
			}
			catch (Exception e2)
			{
				ellerenEx.SetParameter( e2.Message);
				ellerenEx.NtErrOutWithDialog();
				ret	= false;
			}
			finally
			{
				ellerenEx.NtLogOut( 1, (string)StringDecoder.DecodeStringAt1612());
			}

			return  ret;
		}
}
}

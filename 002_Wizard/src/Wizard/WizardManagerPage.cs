using System;
using System.Windows.Forms;

namespace Wizard
{
	internal class WizardManagerPage : BelroRa.AbWzdCtrlManager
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

		protected override bool TryBuildPages()
		{
			bool	ret	= true;
			NorreRa.EllerenExcept.EllerenException  ellerenEx	= 
				new NorreRa.EllerenExcept.EllerenException( className + (string)StringDecoder.DecodeStringAt3540());

			try
			{
				ellerenEx.NtLogOut( 1, (string)StringDecoder.DecodeStringAt2106());
				//	ウィザード起動画面作成
				this.C( new StartPageController() ) ;
				BelroRa.WzdCtrlOptionProxy  wzdCtrlOption	= 
					new BelroRa.WzdCtrlOptionProxy( ( int)PanelPage.pnSearch);
				wzdCtrlOption.setPageNo( ( int)PanelPage.pnOptionProxy, ( int)PanelPage.pnStart);
				this.C( wzdCtrlOption       ) ;
				this.C( new ProxyOptionPage()             ) ;
				this.C( new WizardPanelController()             ) ;
				this.C( new d()             ) ;
				this.C( new PageSelectWizardCtrl()             ) ;
				this.C( new DownloadWizardCtrl()             ) ;
				this.C( new WizardEndController()               ) ;
			}
			catch (NorreRa.EllerenExcept.EllerenException e1)
			{
				e1.NtOutwithMode();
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

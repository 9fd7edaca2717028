/*
 * Downloads one firmware update file on a wizard page and shows its progress.
 * __n354f1a6f3a95332079c1475b creates the progress panel, and z relies on it when it wires a
 * BackgroundWorker. preProcessing then recreates the work folder and starts that worker. The
 * worker builds the target file name, starts an asynchronous WebClient download and polls the
 * shared fields mbProcessing and mbytesreceived, which the WebClient handlers and GenerateEvent
 * write, then checks the file length. The outcome is kept in
 * ActionInfoFirmware.Instance.FirmwareUpdateInforStatus, which BackgroundWorkerCompleted reads to
 * move the wizard forward or back.
 */
namespace FirmwareUpdate {
	using System;
	using System.Windows.Forms;
	using System.Resources;
	using System.ComponentModel;
	using System.IO;
	
	using TelriVik.Firmware;
	using SolmeBex;
	using RenteLio.ComConst;
	using RenteLio.Localize;
	using RenteLio.EllerenExcept;
	using RenteLio.XmlParam.EllerenProxy;
	using RenteLio.Network.WinNetworkCtrl;
	using RenteLio.Initialize;
	using System.Net;
	using RenteLio.Code;
	
	/// <summary>
	/// Wizard controller whose overrides are called by the AbWzdCtrl base; the download itself runs
	/// on a BackgroundWorker plus the WebClient's own asynchronous transfer.
	/// </summary>
	class FirmwareDownloadWizard : AbWzdCtrl
	{
		/// <summary>
		/// Set once in the constructor from the string table and used as the leading text of every
		/// EllerenException message created here.
		/// </summary>
		private string mFirmwareURL;
		
		//Handle the work of the file transfer
		private WebClient mWebClient = null;
		
		//Holds threads for temporary work
		private BackgroundWorker mBackgroundWorker = null;
		
		//Keeps the program going until we break out of it
		private bool mbProcessing = true;
		
		//True when background worker completes successfully
		private bool mbWzdComplete = false;
		
		//Path and file name of file destination
		private string mFwUpFile = null;
		//Work folder that receives the downloaded file
		private string mupdateFilePath=null;
		// Percentage received so far
		private int mbytesreceived = 0;
		
		/// <summary>
		/// Cleared when the panel is created and set by the worker once the network check passes;
		/// the next progress report enables the cancel button and clears it again, so the button is
		/// enabled once per run.
		/// </summary>
		private bool mbFirstReport = false;
		
		/// <summary>
		/// File name part of the download URL, shown in the panel's detail label in both the
		/// download and the verify phase.
		/// </summary>
		private string mstrFileNameNotPath = null;
		
		public FirmwareDownloadWizard() : 
				base()
		{
			this.mFirmwareURL=(string)StringTable.StringAt5496Length52();
			this.__n3fa3454d96333fde8d620741 = 21;
			this.__nc5383d74e734367e19be43f8 = 4;
			this.__n616640bdbdbc96da3e7e3c80 = true;
			this.__n3d3349087c730588af439d31 = false;
			this.__n533d2978eadb09ee0026ac71 = false;
			this.__n401df8852b47f7aaf76f2d73 = false;
			this.__ndbc95e79fb9bd86347b16794 = false;
			this.__nb5da8e88f67daa8c2746bbdd = false;
			this.__ndfd7d29c05086126e73ea61d = false;
			this.__n9649ab416e87a58af2d1df7b = false;
			this.__n3804750dd9dabb8f909b2f7a =RenteLio.Localize.PropLocalize.propLiteral.getString((string)StringTable.DecodeText017());
			this.__nbb0cd9a692cca395308cff9a =RenteLio.Localize.PropLocalize.propLiteral.getString((string)StringTable.DecodeText018());
			// Uses the same literal key that z later uses for the cancel button caption.
			this.__nbd8140fadb68551617b361fe =RenteLio.Localize.PropLocalize.propLiteral.getString((string)StringTable.DecodeText019());
			this.__nbfe45deaec55893893ba27fa = false;
		}
		
		/// <summary>
		/// Creates the progress panel that z, the progress handler and SetCancelButtonEnabled later
		/// cast from __n63c094373a4b57e1d7c51a7a. Returns false if creation throws; errors are
		/// output through EllerenException rather than rethrown.
		/// </summary>
		protected override bool __n354f1a6f3a95332079c1475b()
		{
			bool bRet = false;
			// exc both logs entry and exit through NtLogOut in try and finally and carries any
			// error raised; most methods here follow this pattern.
			EllerenException exc = new EllerenException(mFirmwareURL+(string)StringTable.DecodeText015());
			try
			{
				exc.NtLogOut(1,(string)StringTable.DecodeText005());
				this.__n63c094373a4b57e1d7c51a7a = new WzdPanelPageProgress();
				// Keeps the cancel button from being enabled by a progress report until the worker
				// has passed its network check.
				this.mbFirstReport=false;
				bRet = true;
			}
			catch (EllerenException createe)
			{
				createe.NtOutwithMode();
			}
			catch (System.Exception e)
			{
				exc.SetParameter(e.Message);
				exc.NtErrOutWithDialog();
			}
			finally
			{
				exc.NtLogOut(1,(string)StringTable.DecodeText006());
			}
			return bRet;
		}
		
		/// <summary>
		/// Prepares the worker and the panel labels. Progress reporting and cancellation must be
		/// switched on here: BackgroundWorker throws InvalidOperationException on ReportProgress or
		/// CancelAsync when they are off.
		/// </summary>
		protected override bool z()
		{
			bool bRet = false;
			WzdPanelPageProgress wz = null;
			EllerenException exc = new EllerenException(mFirmwareURL+(string)StringTable.DecodeText009());
			try
			{
				exc.NtLogOut(1,(string)StringTable.DecodeText005());
				
				//Initialize the work that will happen on a different thread
				this.mBackgroundWorker=new BackgroundWorker();
				this.mBackgroundWorker.WorkerReportsProgress=true;
				this.mBackgroundWorker.DoWork+= new DoWorkEventHandler(BackgroundWorkerWorker);
				this.mBackgroundWorker.RunWorkerCompleted+= new RunWorkerCompletedEventHandler(BackgroundWorkerCompleted);
				this.mBackgroundWorker.ProgressChanged+= new ProgressChangedEventHandler(BackgroundWorkerProgress);
				this.mBackgroundWorker.WorkerSupportsCancellation=true;
				
				// If __n354f1a6f3a95332079c1475b has not run, this is null and the first label
				// call throws, which the generic catch turns into a false result.
				wz =(WzdPanelPageProgress)this.__n63c094373a4b57e1d7c51a7a;
				
				//Current name of button
				wz.localizebtnCancel(RenteLio.Localize.PropLocalize.propLiteral.getString((string)StringTable.DecodeText019()));
				
				/*
				* set up the strings for the labels on 1st wizard screen
				*/
				wz.localizeLbAction(RenteLio.Localize.PropLocalize.propLiteral.getString((string)StringTable.StringAt11848Length48()));
				wz.localizeLbDetail("");
				wz.localizeLbPageMsg1("");
				wz.localizeLbPageMsg2("");
				wz.cancelbtnVisible(true);
				// Shown but disabled until the first progress report, so cancel cannot be pressed
				// before the worker has started.
				wz.cancelbtnEnabled(false);
				
				wz.setWzdCtrlInstance(this);
				
				bRet = true;
			}
			catch (EllerenException ee)
			{
				ee.NtOutwithMode();
			}
			catch (System.Exception e)
			{
				exc.SetParameter(e.Message);
				exc.NtErrOutWithDialog();
			}
			finally
			{
				exc.NtLogOut(1,(string)StringTable.DecodeText006());
			}
			return bRet;
		}
		
		/// <summary>
		/// The work folder must exist before the worker writes into it. A false result becomes a
		/// thrown EllerenException in error-output mode, so the worker is never started.
		/// </summary>
		public override bool preProcessing()
		{
			bool bRet = false;
			EllerenException exc = new EllerenException(mFirmwareURL+(string)StringTable.DecodeText007());
			try
			{
				exc.NtLogOut(1,(string)StringTable.DecodeText005());
				
				//Create the work folder
				if(!InitializeWorkFolder())
				{
					exc.SetParameter(EllerenException.OUT_MODE_ERROUT,
						(string)StringTable.StringAt10952Length70()
						);
					throw exc;
				}
				
				// Fire off the thread that actually downloads
				mBackgroundWorker.RunWorkerAsync();
				bRet = true;
			}
			catch (EllerenException ee)
			{
				ee.NtOutwithMode();
			}
			catch (System.Exception e)
			{
				exc.SetParameter(e.Message);
				exc.NtErrOutWithDialog();
			}
			finally
			{
				exc.NtLogOut(1,(string)StringTable.DecodeText006());
			}
			return bRet;
		}
		
		public override bool postProcessing()
		{
			bool bRet = false;
			EllerenException exc = new EllerenException(mFirmwareURL+(string)StringTable.DecodeText004());
			try
			{
				exc.NtLogOut(1,(string)StringTable.DecodeText005());
				
				// Both branches set page 21, so the next page does not depend on the status read
				// here.
				ActionInfoFirmware.FIRMWARE_STATUS status = ActionInfoFirmware.Instance.FirmwareUpdateInforStatus;
				switch (status)
				{
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_GETOK_PRG:
						this.propNextPanelPageNo = 21;
						break;
					default:
						this.propNextPanelPageNo = 21;
						break;
				}
				bRet = true;
			}
			catch (EllerenException postException)
			{
				postException.NtOutwithMode();
			}
			catch (System.Exception e)
			{
				exc.SetParameter(e.Message);
				exc.NtErrOutWithDialog();
			}
			finally
			{
				exc.NtLogOut(1,(string)StringTable.DecodeText006());
			}
			return bRet;
		}
		
		// ----------------------------------------------------------
		//	PRIVATE ROUTINES
		// ----------------------------------------------------------
		/* Called when the background worker does background worker stuff.
		* The actual downloading is done asynchronously by the WebClient;
		* this thread waits until that transfer has completed.
		*/
		private void BackgroundWorkerWorker(Object sender, DoWorkEventArgs e)
		{
			long lExpectedfSize = 0;
			string strVersionName;
			string strVersionFormat = (string)StringTable.StringAt19752Length36();
			string[] strVersionParts;
			string urlToDownloadFrom=null;
			EllerenException exc = new EllerenException(mFirmwareURL+(string)StringTable.DecodeText164());
			try
			{
				exc.NtLogOut(1,(string)StringTable.DecodeText005());
				
				// Checked before anything else; failure raises a warning-dialog EllerenException
				// and ends the run without touching the work folder.
				if(!RenteLio.Network.WinNetworkCtrl.WinNetworkCtrl.IsNetworkAvailable())
				{
					exc.SetParameter(EllerenException.OUT_MODE_WARNDIALG,
						RenteLio.Localize.PropLocalize.propMessage.getString((string)StringTable.DecodeText025())
						);
					throw exc;
				}
				
				// Set before the first ReportProgress below, so that report enables the cancel
				// button.
				this.mbFirstReport=true;
				
				// Cancel pressed before the transfer began: the run stops here, and the catch sets
				// e.Cancel only if the status is then CANCEL.
				if(this.mBackgroundWorker.CancellationPending)
				{
					ActionInfoFirmware.Instance.InitProgramDownloadInfo(ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL);
					String strMessage = String.Format((string)StringTable.StringAt18934Length68());
					exc.SetParameter(EllerenException.OUT_MODE_ERROUT, strMessage);
					throw exc;
				}
				
				// Needs at least four dot-separated parts, else IndexOutOfRangeException;
				// non-numeric third or fourth parts give FormatException. Both land in the generic
				// catch. Example: "1.02.0001.0010" passes "1", "02", 1 and 10, so only the last
				// two lose their leading zeros.
				strVersionParts = ActionInfoFirmware.Instance.fwupSoftwareVersion.Split(new char[] { '.' });
				// remove leading 0 and ex:0001 -> 1
				strVersionName = String.Format(strVersionFormat,
					strVersionParts[0],
					strVersionParts[1],
					Convert.ToUInt32(strVersionParts[2]),
					Convert.ToUInt32(strVersionParts[3]));
				
				// Target path is the work folder plus a string-table piece, the formatted version
				// name and the constant key and extension.
				this.mFwUpFile=String.Concat(this.mupdateFilePath, (string)StringTable.DecodeText089(), strVersionName, AbComConst.UPDATE_FILE_NAME_KEY, AbComConst.UPDATE_FILE_NAME_EXTENSION);
				// Reset before each transfer, because DownloadComplete and GenerateEvent leave
				// mbProcessing false and mbytesreceived at 100 after a previous run.
				this.mbytesreceived = 0 ;
				this.mbWzdComplete=false;
				this.mbProcessing=true;
				
				// The expected size comes back through the out parameter and is used only by the
				// length check after the transfer.
				urlToDownloadFrom=ActionInfoFirmware.Instance.GetFwupDownloadInfo(out lExpectedfSize);
				this.mstrFileNameNotPath=System.IO.Path.GetFileName(urlToDownloadFrom);
				this.mBackgroundWorker.ReportProgress(this.mbytesreceived);
				
				// webClientDownload only queues the transfer and returns true at once; a false
				// result means it could not be started and marks the status NOGET.
				if(!webClientDownload(urlToDownloadFrom, this.mFwUpFile))
				{
					ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NOGET_PRG;
					
					exc.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.StringAt7284Length78());
					throw exc;
				}
				
				// Ends only when mbProcessing turns false, which DownloadComplete's finally or
				// GenerateEvent's finally does. Until then the latest percentage is re-reported
				// about every 100 ms.
				while(this.mbProcessing)
				{
					//keep progress bar working and non-frozen while waiting for the transfer thread to complete
					this.mBackgroundWorker.ReportProgress(this.mbytesreceived);
					System.Windows.Forms.Application.DoEvents();
					System.Threading.Thread.Sleep(100);
				}
				
				// when downloading is complete succesfully
				if( ActionInfoFirmware.Instance.FirmwareUpdateInforStatus!= ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
				{
					// Switches the progress handler to the verify-phase label and resets the bar
					// to 0 while the length check runs.
					this.mbWzdComplete=true;
					this.mBackgroundWorker.ReportProgress(0);
					System.Threading.Thread.Sleep(100);
					
					//Check that the whole file has been downloaded
					if(!CheckExpectedEntireDesiredFileLen(this.mFwUpFile, lExpectedfSize))
					{
						ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NOGET_PRG;
						
						exc.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.StringAt0Length78());
						throw exc;
					}
					this.mBackgroundWorker.ReportProgress(100);
				}
				else
				{
					String strMessage = String.Format((string)StringTable.StringAt14096Length68());
					exc.SetParameter(EllerenException.OUT_MODE_ERROUT, strMessage);
					throw exc;
				}
				
				// Reached only when every check passed; GETOK makes BackgroundWorkerCompleted
				// advance the wizard.
				ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_GETOK_PRG;
				
			}
			catch (EllerenException ee)
			{
				// Setting e.Cancel only for CANCEL lets RunWorkerCompleted report a cancelled run,
				// while other failures complete normally with their status.
				if( ActionInfoFirmware.Instance.FirmwareUpdateInforStatus== ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
				{
					e.Cancel = true;
				}
				ee.NtOutwithMode();
			}
			catch (System.Exception postException)
			{
				exc.SetParameter(postException.Message);
				exc.NtErrOutWithDialog();
			}
			finally
			{
				// Dropping the client makes the next webClientDownload build a new one with fresh
				// handlers, credentials and proxy.
				this.mWebClient = null;
				// A cancel requested during the run resets the download info here; the message is
				// stored on exc but not output.
				if(this.mBackgroundWorker.CancellationPending)
				{
					ActionInfoFirmware.Instance.InitProgramDownloadInfo(ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL);
					String strMessage = String.Format((string)StringTable.StringAt2910Length66());
					exc.SetParameter(EllerenException.OUT_MODE_ERROUT, strMessage);
				}
				
				exc.NtLogOut(1,(string)StringTable.DecodeText006());
			}
		}
		
		//Handler of progress to download firmware
		private void BackgroundWorkerProgress(Object sender, ProgressChangedEventArgs e)
		{
			WzdPanelPageProgress wz=null;
			string strBufActionLabel = null;
			int percent=0;
			EllerenException exc = new EllerenException(mFirmwareURL+(string)StringTable.DecodeText163());
			try
			{
				exc.NtLogOut(1,(string)StringTable.DecodeText005());
				
				// Runs once per run, on the first report after mbFirstReport was set by the
				// worker.
				if(this.mbFirstReport)
				{
					SetCancelButtonEnabled(true);
					this.mbFirstReport=false;
				}
				
				//Get the progress panel
				wz=(WzdPanelPageProgress)this.__n63c094373a4b57e1d7c51a7a;
				
				//Get the current percentage value
				percent=e.ProgressPercentage;
				
				/*
				* Handle the case where we are not downloading
				*/
				if(this.mbWzdComplete)
				{
					strBufActionLabel = RenteLio.Localize.PropLocalize.propLiteral.getString((string)StringTable.StringAt17436Length60());
					wz.localizeLbAction(strBufActionLabel);
					wz.localizeLbDetail(this.mstrFileNameNotPath);
				}
				else
				{
					strBufActionLabel = RenteLio.Localize.PropLocalize.propLiteral.getString((string)StringTable.StringAt11848Length48());
					wz.localizeLbAction(strBufActionLabel);
					wz.localizeLbDetail(this.mstrFileNameNotPath);
				}
				
				/*
				* Finally, set the value on the progress bar to what was determined.
				*/
				if(percent>100)
					percent=100;
				wz.setProgressValue(percent);
				wz.Update();
			}
			catch (EllerenException createe)
			{
				createe.NtOutwithMode();
			}
			catch (System.Exception e1)
			{
				exc.SetParameter(e1.Message);
				exc.NtErrOutWithDialog();
			}
			finally
			{
				exc.NtLogOut(1,(string)StringTable.DecodeText006());
			}
		}
		
		//Handler for completion of the firmware download
		private void BackgroundWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
		{
			EllerenException exc = new EllerenException(mFirmwareURL+(string)StringTable.DecodeText161());
			try
			{
				exc.NtLogOut(1,(string)StringTable.DecodeText005());
				
				// GETOK advances, CANCEL steps back silently, and any other status, such as NOGET
				// after a failed length check, shows an error box and then steps back.
				switch(ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
				{
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_GETOK_PRG:
						((IfWzdMainFormInterrupt)InstanceMainForm.WzdMainFormInterrupt).doNextEvent();
						break;
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL:
						((IfWzdMainFormInterrupt)InstanceMainForm.WzdMainFormInterrupt).doBackEvent();
						break;
					default:
						MessageBox.Show(
						RenteLio.Localize.PropLocalize.propMessage.getString((string)StringTable.StringAt20710Length14()),
						RenteLio.Localize.PropLocalize.propLiteral.getString((string)StringTable.DecodeText071()),
						MessageBoxButtons.OK,
						MessageBoxIcon.Hand);
						((IfWzdMainFormInterrupt)InstanceMainForm.WzdMainFormInterrupt).doBackEvent();
						break;
				}
			}
			catch (EllerenException ee)
			{
				ee.NtOutwithMode();
			}
			catch (System.Exception postException)
			{
				exc.SetParameter(postException.Message);
				exc.NtErrOutWithDialog();
			}
			finally
			{
				exc.NtLogOut(1,(string)StringTable.DecodeText006());
			}
		}
		
		// Download the specified URL into the specified file name
		private bool webClientDownload(String strFrom, String strFile)
		{
			bool bRet = false;
			String strUser=null;
			String strPass=null;
			
			Uri url;
			WebProxy proxy = null;
			XmlParamProxy paramProxy = null;
			
			EllerenException exc = new EllerenException(mFirmwareURL+(string)StringTable.StringAt20504Length28());
			try
			{
				exc.NtLogOut(1,(string)StringTable.DecodeText005());
				
				url=new Uri(strFrom);
				// User name and password come from CodeCtrl.CodeString applied to pairs of
				// concatenated constants and are passed to NetworkCredential.
				CodeCtrl.CodeString(false, AbComConst.CODE_FLG3_PARAM, AbComConst.BASE_AUTH_USER1+AbComConst.BASE_AUTH_USER2, out strUser);
				CodeCtrl.CodeString(false, AbComConst.CODE_FLG3_PARAM, AbComConst.BASE_AUTH_PASSWD1+AbComConst.BASE_AUTH_PASSWD2, out strPass);
				
				// The client is built only when none exists; the worker's finally clears it, so
				// each run gets a new one.
				if(this.mWebClient==null)
				{
					
					//the web client copies the file into a local file
					//and reports progress and completion through these events
					this.mWebClient=new WebClient();
					this.mWebClient.DownloadProgressChanged+= new DownloadProgressChangedEventHandler(DownloadProgress);				
					this.mWebClient.DownloadFileCompleted+= new System.ComponentModel.AsyncCompletedEventHandler(DownloadComplete);
					this.mWebClient.Credentials=new NetworkCredential(strUser, strPass);
					
					// Set the proxy info:
					paramProxy = InitData.Instance.ParamProxyInstance;
					// A proxy is used only when enabled; missing proxy info is an error, and info
					// that is not a WebProxy fails the cast and reaches the generic catch.
					if (paramProxy.propUse)
					{
						proxy = (WebProxy)paramProxy.GetProxyInfo();
						if (proxy == null)
						{
							exc.SetParameter(EllerenException.OUT_MODE_ERROUT,
								(string)StringTable.DecodeText022()
								);
							throw exc;
						}
						//tell the web client that the proxy is to be used 
						this.mWebClient.Proxy=proxy;
					}
				}
				
				
				// Checked again just before the transfer starts, since the worker's own check ran
				// before the folder and URL were prepared.
				if(!RenteLio.Network.WinNetworkCtrl.WinNetworkCtrl.IsNetworkAvailable())
				{
					exc.SetParameter(EllerenException.OUT_MODE_WARNDIALG,
						RenteLio.Localize.PropLocalize.propMessage.getString((string)StringTable.DecodeText025())
						);
					throw exc;
				}
				
				// Returns immediately; progress and completion arrive through DownloadProgress and
				// DownloadComplete. An invalid URL has already thrown at the Uri constructor,
				// giving false.
				this.mWebClient.DownloadFileAsync(url, strFile);
				bRet = true;
			}
			catch (EllerenException ee)
			{
				ee.NtOutwithMode();
			}
			catch (System.Exception postException)
			{
				exc.SetParameter(postException.Message);
				exc.NtErrOutWithDialog();
			}
			finally
			{
				exc.NtLogOut(1,(string)StringTable.DecodeText006());
			}
			
			return bRet;
		}
		
		private bool CheckExpectedEntireDesiredFileLen(string strFile, long file_size)
		{
			bool bRet = false;
			String strMessage=null;
			EllerenException exc = new EllerenException(mFirmwareURL+(string)StringTable.StringAt12350Length38());
			try
			{
				exc.NtLogOut(1,(string)StringTable.DecodeText005());
				// A missing file is reported as an error and returns false without any size
				// comparison.
				if(!File.Exists(strFile))
				{
					strMessage = String.Format((string)StringTable.StringAt11606Length64(), strFile);
					exc.SetParameter(EllerenException.OUT_MODE_ERROUT, strMessage);
					throw exc;
				}
				FileInfo objFi=new FileInfo(strFile);
				// Requires an exact byte match. Example: expected 1048576 but 1048000 on disk
				// deletes the file and returns false.
				if(objFi.Length != file_size)
				{
					//The length of data is different. The downloaded resource may be corrupted.
					File.Delete(strFile);
					strMessage = String.Format((string)StringTable.StringAt10280Length74(), strFile);
					exc.SetParameter(EllerenException.OUT_MODE_ERROUT, strMessage);
					throw exc;
				}
				bRet = true;
			}
			catch (EllerenException ee)
			{
				ee.NtOutwithMode();
			}
			catch (System.Exception postException)
			{
				exc.SetParameter(postException.Message);
				exc.NtErrOutWithDialog();
			}
			finally
			{
				exc.NtLogOut(1,(string)StringTable.DecodeText006());
			}
			return bRet;
		}
		
		private void DownloadProgress(Object sender,  DownloadProgressChangedEventArgs e)
		{
			EllerenException exc = new EllerenException(mFirmwareURL+(string)StringTable.StringAt8592Length80());
			try
			{
				// Stores the WebClient's percentage, not a byte count; the worker's polling loop
				// forwards it to the progress bar.
				this.mbytesreceived = e.ProgressPercentage;
			}
			catch (EllerenException createe)
			{
				createe.NtOutwithMode();
			}
			catch (System.Exception postException)
			{
				exc.SetParameter(postException.Message);
				exc.NtErrOutWithDialog();
			}
		}
		
		private void DownloadComplete(Object sender,  System.ComponentModel.AsyncCompletedEventArgs e)
		{
			
			EllerenException exc = new EllerenException(mFirmwareURL+(string)StringTable.StringAt13388Length76());
			try
			{
				exc.NtLogOut(1,(string)StringTable.DecodeText005());
				// Set to 100 whatever e says about cancel or error; the outcome is judged later by
				// the status and the length check.
				this.mbytesreceived=100;
				System.Threading.Thread.Sleep(1000);
			}
			catch (EllerenException postException)
			{
				postException.NtOutwithMode();
			}
			catch (System.Exception e1)
			{
				exc.SetParameter(e1.Message);
				exc.NtErrOutWithDialog();
			}
			finally
			{
				exc.NtLogOut(1,(string)StringTable.DecodeText006());
				// In finally so the worker's polling loop ends even if the body throws.
				this.mbProcessing=false;
			}
			
		}
		
		//Recreate the empty download work folder
		private bool InitializeWorkFolder()
		{
			bool bRet = false;
			EllerenException exc = new EllerenException(mFirmwareURL+(string)StringTable.DecodeText146());
			try
			{
				exc.NtLogOut(1,(string)StringTable.DecodeText005());
				
				// The folder and everything in it is deleted recursively and recreated empty; any
				// IO failure returns false, which stops preProcessing.
				this.mupdateFilePath = FileResourceCtrl.Instance.GetFolderNamePath(FileResourceCtrl.FolderID.fdDownload);
				if(Directory.Exists(this.mupdateFilePath))
				{
					Directory.Delete(this.mupdateFilePath, true);
				}
				Directory.CreateDirectory(this.mupdateFilePath);
				bRet = true;
			}
			catch (EllerenException ee)
			{
				ee.NtOutwithMode();
			}
			catch (System.Exception e)
			{
				exc.SetParameter(e.Message);
				exc.NtErrOutWithDialog();
			}
			finally
			{
				exc.NtLogOut(1,(string)StringTable.DecodeText006());
			}
			return bRet;
		}
		
		/// <summary>
		/// No error handling of its own; callers are the progress handler and GenerateEvent, both
		/// inside try blocks.
		/// </summary>
		protected  void SetCancelButtonEnabled(bool isOKBtn)
		{
			WzdPanelPageProgress wz = null;
			
			wz=(WzdPanelPageProgress)this.__n63c094373a4b57e1d7c51a7a;
			wz.cancelbtnEnabled(isOKBtn);
			/*
			* set the inner panels to their default mode
			*/
			wz.SetdefaultActive();
		}
		#region グローバル
		public override void GenerateEvent(int eventID, Object sender, EventArgs e)
		{
			EllerenException exc = new EllerenException(mFirmwareURL+(string)StringTable.DecodeText039());
			try
			{
				exc.NtLogOut(1,(string)StringTable.DecodeText005());
				// Only the cancel click is acted on inside try, but the finally below runs for
				// every event ID.
				if (eventID == WzdPanelPageProgress.EVENTID_CANCEL_CLICK)
				{
					// Disabled first so no second click can be taken during the one-second wait
					// below.
					this.SetCancelButtonEnabled(false);
					
					// The client is null before the transfer starts and after the worker has
					// finished, so only a live transfer is cancelled.
					if(this.mWebClient!=null)
					{
						if(mWebClient.IsBusy)
							mWebClient.CancelAsync();
					}
					// Sets CancellationPending, which the worker checks before the transfer and
					// again in its finally.
					this.mBackgroundWorker.CancelAsync();
					
					//Wait to finish a thread because transfer a message to blocking side
					System.Threading.Thread.Sleep(1000);
				}
			}
			catch (EllerenException ee)
			{
				ee.NtOutwithMode();
			}
			catch (System.Exception e1)
			{
				exc.SetParameter(e1.Message);
				exc.NtErrOutWithDialog();
			}
			finally
			{
				exc.NtLogOut(1,(string)StringTable.DecodeText006());
				// For any event ID this ends the worker's polling loop and marks the status
				// CANCEL, which the worker and BackgroundWorkerCompleted then treat as a cancelled
				// run.
				this.mbProcessing=false;
				// The value is maintained the cancel at this point.
				ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
			}
		}
		#endregion
	}
}

#region ファイル説明
/******************************************************************
    ファイル名：DeviceManager.cs

    機能概要 ：デバイスマネージャを制御するクラス
    注意事項 ：

*******************************************************************/
#endregion

using System;
using System.Collections;							// ArrayList 利用時に必要
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SolmeBex;
using SolmeBex.DataGridView;
using RenteLio.Properties;
using RenteLio.Localize;
using RenteLio.EllerenExcept;
using RenteLio.XmlParam;
using RenteLio.ComConst;
using RenteLio.Initialize;
using FirmwareUpdate;

using TelriVik.Firmware.Manager;

using System.Management;

namespace TelriVik.Firmware.Manager
{
	/// <summary>
	/// Dialog with two grids: the upper one lists detected devices that pass the IsStep3Device
	/// check, and the lower one shows the registered list held in m_xmlPmDevice. The form itself
	/// receives link clicks from both grids. Every handler follows one pattern: a EllerenException is
	/// built up front, thrown on its own to leave early, reported in the catch blocks, and logged
	/// through NtLogOut in finally whether or not anything failed.
	/// </summary>
	public class DeviceManager : Form, IfEllerenDataGridViewEvents
	{
		/** ファーム情報 **/
		private EllerenDataGridView        m_dgvFWManager = null;

		/** デバイス情報 **/
		private EllerenDataGridView        m_dgvDeviceMg  = null;

		/** デバイス情報 **/
		private List<PropDevice> m_MmcDeviceList = null;

		/** XMLパラメータ管理 **/
		private XmlParamDevices	m_xmlPmDevice	= null;

		/// <summary>
		/// Prefix for every EllerenException message built in this form, combined with the name of the
		/// step that reports.
		/// </summary>
		private string m_strTitle = null;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button m_btOK;
		private System.Windows.Forms.Button m_btCancel;
		private System.Windows.Forms.Button m_btRefresh;
		private System.Windows.Forms.Button m_btClose;
		private System.Windows.Forms.Panel m_pnlMain;
		private System.Windows.Forms.Label m_lbFirmware;
		private System.Windows.Forms.Label m_lbDevice;
		private System.Windows.Forms.CheckBox m_cbCheck;
		private System.Windows.Forms.Label m_lbNode;

		// コンストラクタ
		public DeviceManager()
		{
			m_strTitle = ActionInfoFirmware.Instance.propfrmDevManager;

			// Must run before the assignments below, because it creates the buttons, labels and
			// checkbox whose texts they set.
			InitializeComponent();

			// リソース/XmlParam 初期化
			m_xmlPmDevice = new XmlParamDevices();

			// ボタンの名前
			m_btOK.Text     = PropLocalize.propLiteral.getString(ActionInfoFirmware.Instance.strOK);
			m_btClose.Text  = PropLocalize.propLiteral.getString(ActionInfoFirmware.Instance.strRefresh);
			m_btCancel.Text = PropLocalize.propLiteral.getString(ActionInfoFirmware.Instance.strCancel);
			// タイトル
			this.Text = PropLocalize.propLiteral.getString(ActionInfoFirmware.Instance.strFormTitle);


			// 各ラベル
			m_lbDevice.Text     = PropLocalize.propLiteral.getString(ActionInfoFirmware.Instance.strRegDevice);
			m_lbFirmware.Text   = PropLocalize.propLiteral.getString(ActionInfoFirmware.Instance.strFirmWareList);

			//更新確認チェックボックス
			m_cbCheck.Text = PropLocalize.propLiteral.getString(ActionInfoFirmware.Instance.strFirmupChekbox);

			// 確認通知ノード
			string[] strTitles = new string[ActionInfoFirmware.DATA_CLOUMN_COUN];

			// Columns 0 to 2 are model, serial number and version; GetStringArray, syncDevice2FW
			// and OnReflesh all depend on this order.
			strTitles[0] = PropLocalize.propLiteral.getString(ActionInfoFirmware.Instance.strModel);
			strTitles[1] = PropLocalize.propLiteral.getString(ActionInfoFirmware.Instance.strFcSerialNumber);
			strTitles[2] = PropLocalize.propLiteral.getString(ActionInfoFirmware.Instance.strFwVersion);
			m_lbNode.Text = PropLocalize.propLiteral.getString(ActionInfoFirmware.Instance.strNodeLabel);
			m_lbNode.ForeColor = Color.Red;
			// ファーム情報
			m_dgvFWManager = new EllerenDataGridView(305, 110);
			((System.ComponentModel.ISupportInitialize)(m_dgvFWManager)).BeginInit();
			this.SuspendLayout();

			// The same sink is given to both grids, so a link click in either one lands in
			// doLinkClickEvent.
			IfEllerenDataGridViewEvents ifDataGridEvent = this;
			m_dgvFWManager.PointLocation = new Point(30, 65);
			m_dgvFWManager.SetupDataGridView(ifDataGridEvent, strTitles.Length, strTitles);

			this.Controls.Add(this.m_dgvFWManager);
			((System.ComponentModel.ISupportInitialize)(m_dgvFWManager)).EndInit();
			this.ResumeLayout(false);

			// デバイス情報
			strTitles = new string[ActionInfoFirmware.DATA_CLOUMN_COUN];

			strTitles[0] = PropLocalize.propLiteral.getString(ActionInfoFirmware.Instance.strModel);
			strTitles[1] = PropLocalize.propLiteral.getString(ActionInfoFirmware.Instance.strFcSerialNumber);
			strTitles[2] = PropLocalize.propLiteral.getString(ActionInfoFirmware.Instance.strFwVersion);

			m_dgvDeviceMg = new EllerenDataGridView(305, 110);
			((System.ComponentModel.ISupportInitialize)(m_dgvDeviceMg)).BeginInit();
			this.SuspendLayout();

			m_dgvDeviceMg.PointLocation = new Point(30, 245);
			m_dgvDeviceMg.SetupDataGridView(ifDataGridEvent, strTitles.Length, strTitles);

			this.Controls.Add(this.m_dgvDeviceMg);
			((System.ComponentModel.ISupportInitialize)(m_dgvDeviceMg)).EndInit();
			this.ResumeLayout(false);

			// 更新ボタン画像
			m_btRefresh.Text = null;
			// Folder path and image file name are joined by plain concatenation, so the folder
			// path has to end with its separator; a missing file makes FromFile throw straight out
			// of the constructor, since nothing here catches it.
			m_btRefresh.Image = System.Drawing.Image.FromFile(FileResourceCtrl.Instance.GetFolderNamePath(FileResourceCtrl.FolderID.fdImage) + ActionInfoFirmware.Instance.strRefreshImg);

			// チェックボックスの設定値を初期化
			m_cbCheck.Checked = InitData.Instance.ParamFWNotifyInstance.propbnotify;

			// XML → コンパネ反映
			LoadProperties();
		}

		// パラメータ取得
		public XmlParamDevices getFWProperties()
		{
			// Returns the live object, not a copy; addFWProperties replaces m_xmlPmDevice with a
			// new object when the list was empty, after which a reference obtained earlier no
			// longer follows this form.
			return m_xmlPmDevice;
		}

		// リンククリックイベント
		void IfEllerenDataGridViewEvents.doLinkClickEvent(int index)
		{
			// The row index is passed on, but updateURL opens the same page for every row.
			updateURL(index);
		}

		// ファーム更新確認ボタン
		private void OnReflesh(object sender, EventArgs e)
		{
			string strSerial = null;
			DeviceManager2 svIfProc = null;
			PropDevice prDevice = null;
			bool bRet = false;

			EllerenException exEllerenExcept = new EllerenException(m_strTitle + ActionInfoFirmware.Instance.strRefreshEvent);
			try {
				svIfProc = new DeviceManager2();
				if(m_dgvFWManager.CurrentRow == null) {
					throw exEllerenExcept;
				}
				// Column 1 of the selected upper-grid row is the serial number used to query that
				// one device.
				strSerial = m_dgvFWManager.Rows[m_dgvFWManager.CurrentRow.Index].Cells[1].Value.ToString();

				// 指定シリアルNoの情報を取得する
				bRet = svIfProc.GetRefleshStatas( strSerial, ref prDevice);
				// On success the reported firmware is registered or updated through
				// addFWProperties, which also saves, and the lower grid is rebuilt from the
				// result; a false result is reported the same way as having no selected row.
				if( bRet == true ){
					// ここでコンパネに書き込み
					addFWProperties( prDevice.propFWInfo );
					getDeviceList();
				} else {
					throw (exEllerenExcept);
				}
			} catch(EllerenException exEllerenExceptCatch) {
				exEllerenExceptCatch.NtOutwithMode();
			} catch(Exception excetion) {
				exEllerenExcept.SetParameter(excetion.Message);
				exEllerenExcept.NtErrOutWithDialog();
			} finally {
				exEllerenExcept.NtLogOut(1, ActionInfoFirmware.Instance.strNoErrThrow);
			}
			return;
		}

		// 追加
		private void OnAdd(object sender, EventArgs e)
		{
			// Wired to m_btCancel: removes the selected row from the lower grid and then rebuilds
			// the registered list from the rows that remain.
			if((m_dgvDeviceMg.Rows != null) && (m_dgvDeviceMg.CurrentRow != null)){
				m_dgvDeviceMg.Rows.RemoveAt(m_dgvDeviceMg.Rows[m_dgvDeviceMg.CurrentRow.Index].Index);

				// syncDevice2FW only rewrites m_xmlPmDevice in memory; the change reaches the
				// settings file the next time saveProperties runs, at the latest in OnFormClosed.
				syncDevice2FW();
			}
		}

		// 確認通知
		void OnCheckConfirm( object sender, EventArgs e )
		{
			// Wired to the image-only m_btRefresh: re-queries connected devices and refills the
			// upper grid, while the lower grid keeps showing what it showed before.
			getDevice();
		}

		// 終了
		private void OnEnd(object sender, EventArgs e)
		{
			this.Close();
			// A modal dialog is disposed by its opener once ShowDialog returns: disposing it here would end
			// it before FormClosed saves the list and the notify box.
			if (!this.Modal)
				this.Dispose();
		}

		/** デバイスマネージャ → ファーム情報リストボックス**/
		private void syncDevice2FW()
		{
			int nCount = 0;
			int nIndex = 0;
			PropFW pr_propFW = null;

			EllerenException exMiwAppLaunch = new EllerenException(m_strTitle + ActionInfoFirmware.Instance.strSyncDevice2FW);

			try
			{
				// ファームマネージャにデバイスマネージャの情報を更新する
				m_xmlPmDevice.removeAllElement();

				nCount = m_dgvDeviceMg.Rows.Count;

				for (nIndex = 0; nIndex < nCount; nIndex++)
				{
					// The list was emptied just above, so a cell whose value is null throws at
					// ToString, goes to the generic catch, and leaves only the rows read so far.
					pr_propFW = new PropFW(m_dgvDeviceMg.Rows[nIndex].Cells[0].Value.ToString(), m_dgvDeviceMg.Rows[nIndex].Cells[1].Value.ToString(), 
                        m_dgvDeviceMg.Rows[nIndex].Cells[2].Value.ToString());
					m_xmlPmDevice.addElement(pr_propFW);
				}

			}
			catch (EllerenException exEllerenExceptCatch)
			{
				exEllerenExceptCatch.NtOutwithMode();
			}
			catch (Exception excetion)
			{
				exMiwAppLaunch.SetParameter(excetion.Message);
				exMiwAppLaunch.NtErrOutWithDialog();
			}
			finally
			{
				exMiwAppLaunch.NtLogOut(1, ActionInfoFirmware.Instance.strNoErrThrow);
			}
		}

		/** ファーム情報リストボックス → デバイスマネージャ**/
		public void addFWProperties(PropFW pr_propFW)
		{
			PropFW pr_propFWTmp = null;
			int nCount = 0;
			XmlParamDevices Backup_m_xmlPmDevice = null;
			bool bCommitFlg = false;

			EllerenException exMiwAppLaunch = new EllerenException(m_strTitle + ActionInfoFirmware.Instance.strAddFWProperties);


			try
			{
				// A fresh list bound to the same RegWeb setting; it is kept only when the stored
				// list is empty, and is otherwise replaced by m_xmlPmDevice itself a few steps
				// below.
				Backup_m_xmlPmDevice = new XmlParamDevices();
				// バックアップ用の構成リスト
				Backup_m_xmlPmDevice.Init( InitData.Instance.RegWeb  );

				if (m_xmlPmDevice.getDeviceList().Count == 0)
				{
					bCommitFlg = true;
					// 無かったらそっち戻して抜ける
					Backup_m_xmlPmDevice.addElement(pr_propFW);

					// The thrown exception skips the search; finally then installs the one-entry
					// list and saves it.
					throw exMiwAppLaunch;
				}

				// From here the backup is the same object as m_xmlPmDevice, so removeElement and
				// addElement below change the live list directly, and the commit in finally only
				// reassigns it to itself.
				Backup_m_xmlPmDevice = m_xmlPmDevice;

				nCount = 0;
				for (nCount = 0; nCount < m_xmlPmDevice.getDeviceList().Count; nCount++)
				{
					pr_propFWTmp = (PropFW)m_xmlPmDevice.getDeviceList()[nCount];
					// A device is identified by serial number and model together; only the version
					// may differ. Example: stored X/100/1.0 and incoming X/100/1.1 replace the old
					// entry, while incoming X/100/1.0 leaves without a commit.
					if (pr_propFWTmp.propSerialno.Equals(pr_propFW.propSerialno) && pr_propFWTmp.propModel.Equals(pr_propFW.propModel))
					{
						if (!pr_propFWTmp.propFWVer.Equals(pr_propFW.propFWVer))
						{
							// バージョンが違ったら新規追加
							Backup_m_xmlPmDevice.removeElement(pr_propFWTmp);
							Backup_m_xmlPmDevice.addElement(pr_propFW);
							bCommitFlg = true;

							// Throwing right after removeElement leaves the loop before the
							// changed list can be indexed again.
							throw exMiwAppLaunch;
						}

						// リストにあった場合は抜ける
						throw exMiwAppLaunch;
					}
				}

				// No stored entry matched, so the device is appended as a new registration.
				bCommitFlg = true;

				Backup_m_xmlPmDevice.addElement(pr_propFW);
			}
			catch (EllerenException exEllerenExceptCatch)
			{
				exEllerenExceptCatch.NtOutwithMode();
			}
			catch (Exception excetion)
			{
				exMiwAppLaunch.SetParameter(excetion.Message);
				exMiwAppLaunch.NtErrOutWithDialog();
			}
			finally
			{

				// Runs for normal completion and for the early exits alike, so every path that set
				// bCommitFlg both installs the backup and writes it to settings.
				if (bCommitFlg == true)
				{
					m_xmlPmDevice = Backup_m_xmlPmDevice;

					// 更新した情報をXMLに保存する
					saveProperties();
				}

				exMiwAppLaunch.NtLogOut(1, ActionInfoFirmware.Instance.strNoErrThrow);
			}
		}

		/** ファーム情報 → XML反映**/
		public void updateFWProperties(PropFW pr_propFW)
		{
			PropFW pr_propFWTmp = null;
			IEnumerator ba = null;
			XmlParamDevices Backup_m_xmlPmDevice = null;
			bool bCommitFlg = false;

			EllerenException exMiwAppLaunch = new EllerenException(m_strTitle + ActionInfoFirmware.Instance.strUpdateFWProperties);


			try
			{
				// Unlike addFWProperties, a full copy is built here: every stored entry is
				// re-added to the fresh list during the enumeration, whether it matches or not.
				Backup_m_xmlPmDevice = new XmlParamDevices();
				// バックアップ用の構成リスト
				Backup_m_xmlPmDevice.Init(InitData.Instance.RegWeb);

				if (m_xmlPmDevice.getDeviceList().Count == 0)
				{
					throw exMiwAppLaunch;
				}

				ba = (IEnumerator)m_xmlPmDevice.getDeviceList().GetEnumerator();
				while (ba.MoveNext())
				{
					pr_propFWTmp = (PropFW)ba.Current;

					// Only entries already registered are touched; a device absent from the list
					// is never added here.
					if (pr_propFWTmp.propSerialno.Equals(pr_propFW.propSerialno) && pr_propFWTmp.propModel.Equals(pr_propFW.propModel))
					{

						if (!pr_propFWTmp.propFWVer.Equals(pr_propFW.propFWVer))
						{
							bCommitFlg = true;
							// The entry object is changed in place, so the list held by
							// m_xmlPmDevice shows the new version even before the commit. Example:
							// stored X/100/1.0 and reported X/100/1.1 give X/100/1.1 in both lists
							// and set the flag.
							pr_propFWTmp.propFWVer = pr_propFW.propFWVer;
						}
					}
					Backup_m_xmlPmDevice.addElement(pr_propFWTmp);
				}
			}
			catch (EllerenException exEllerenExceptCatch)
			{
				exEllerenExceptCatch.NtOutwithMode();
			}
			catch (Exception excetion)
			{
				exMiwAppLaunch.SetParameter(excetion.Message);
				exMiwAppLaunch.NtErrOutWithDialog();
			}
			finally
			{
				// The list is replaced and saved only when at least one version changed, so a scan
				// with no changes writes nothing.
				if (bCommitFlg == true)
				{
					m_xmlPmDevice = Backup_m_xmlPmDevice;
					// 更新した情報をXMLに保存する
					saveProperties();
				}

				exMiwAppLaunch.NtLogOut(1, ActionInfoFirmware.Instance.strNoErrThrow);
			}
		}

		/** コンパネ → XML反映 **/
		public void saveProperties()
		{
			EllerenException exMiwAppLaunch = new EllerenException(m_strTitle + ActionInfoFirmware.Instance.strSaveProperties);

			try
			{
				// A RET_XMLPM_ERROR result becomes an error-mode exception and is reported; the
				// in-memory list is kept either way.
				if ((InitData.Instance.XmlParmIOInstance.SaveArrayXmlParam(m_xmlPmDevice)) == AbComConst.RET_XMLPM_ERROR)
				{
					exMiwAppLaunch.SetParameter(EllerenException.OUT_MODE_ERROUT, ActionInfoFirmware.Instance.strAnlParameter);
					throw exMiwAppLaunch;
				}
			}
			catch (EllerenException exEllerenExceptCatch)
			{
				exEllerenExceptCatch.NtOutwithMode();
			}
			catch (Exception excetion)
			{
				exMiwAppLaunch.SetParameter(excetion.Message);
				exMiwAppLaunch.NtErrOutWithDialog();
			}
			finally
			{
				exMiwAppLaunch.NtLogOut(1, ActionInfoFirmware.Instance.strNoErrThrow);
			}
		}

		/** XML → コンパネ反映 **/
		private void LoadProperties()
		{
			// Element type handed to LoadArrayXmlParam for the entries of the stored array.
			Type[] types = { typeof(PropFW) };

			EllerenException exMiwAppLaunch = new EllerenException(m_strTitle + ActionInfoFirmware.Instance.strSaveProperties);

			try
			{
				// Init binds the list to the RegWeb setting and must succeed before the load; a
				// false result stops before any read.
				if (!m_xmlPmDevice.Init( InitData.Instance.RegWeb  ) )
				{
					exMiwAppLaunch.SetParameter(EllerenException.OUT_MODE_ERROUT, ActionInfoFirmware.Instance.strAnlParameter);
					throw exMiwAppLaunch;
				}
			    // リソース
				if ((InitData.Instance.XmlParmIOInstance.LoadArrayXmlParam(m_xmlPmDevice, types)) == AbComConst.RET_XMLPM_ERROR)
				{
					exMiwAppLaunch.SetParameter(EllerenException.OUT_MODE_ERROUT, ActionInfoFirmware.Instance.strAnlParameter);
					throw exMiwAppLaunch;
				}
			}
			catch (EllerenException exEllerenExceptCatch)
			{
				exEllerenExceptCatch.NtOutwithMode();
			}
			catch (Exception excetion)
			{
				exMiwAppLaunch.SetParameter(excetion.Message);
				exMiwAppLaunch.NtErrOutWithDialog();
			}
			finally
			{
				exMiwAppLaunch.NtLogOut(1, ActionInfoFirmware.Instance.strNoErrThrow);
			}
		}

		/** デバイスマネージャのデバイス検出 **/
		private void getDevice()
		{
			DeviceManager2 svIfProc = null;
			IEnumerator enumDevideList = null;
			PropDevice prDeviceInfo = null;

			EllerenException exMiwAppLaunch = new EllerenException(m_strTitle + ActionInfoFirmware.Instance.strGetDevice);


			try
			{
				// The upper grid is cleared first so that each call shows only the current scan.
				m_dgvFWManager.Rows.Clear();

				svIfProc = new DeviceManager2();
				m_MmcDeviceList = svIfProc.GetAllDeviceInfo();

				enumDevideList = m_MmcDeviceList.GetEnumerator();
				while (enumDevideList.MoveNext())
				{
					prDeviceInfo = (PropDevice)enumDevideList.Current;
					// Only devices that pass IsStep3Device on propMentCmd are shown; for each one,
					// the stored version is brought up to date before the row is added, which can
					// save settings once per device.
					if (StepConditionConfirm.IsStep3Device(prDeviceInfo.propMentCmd))
					{
						updateFWProperties(prDeviceInfo.propFWInfo);
						m_dgvFWManager.AddData(GetStringArray(prDeviceInfo));
					}
				}
			}
			catch (EllerenException exEllerenExceptCatch)
			{
				exEllerenExceptCatch.NtOutwithMode();
			}
			catch (Exception excetion)
			{
				exMiwAppLaunch.SetParameter(excetion.Message);
				exMiwAppLaunch.NtErrOutWithDialog();
			}
			finally
			{
				svIfProc = null;
				exMiwAppLaunch.NtLogOut(1, ActionInfoFirmware.Instance.strNoErrThrow);
			}
		}

		/** ファーム情報 → ファーム情報リストボックス**/
		private void getDeviceList()
		{
			IEnumerator enumList = null;
			PropDevice pr_propDevice = null;

			ArrayList m_devList = null;

			EllerenException exMiwAppLaunch = new EllerenException(m_strTitle + ActionInfoFirmware.Instance.strGetDeviceList);

			try
			{
				// One PropDevice is reused for every row; this works because GetStringArray copies
				// the three strings into a new array each time.
				pr_propDevice = new PropDevice();

				m_dgvDeviceMg.Rows.Clear();
				m_devList = (ArrayList)m_xmlPmDevice.getDeviceList();

				enumList = (IEnumerator)m_devList.GetEnumerator();
				while (enumList.MoveNext())
				{
					pr_propDevice.propFWInfo = ((PropFW)enumList.Current);
					m_dgvDeviceMg.AddData(GetStringArray(pr_propDevice));
				}
			}
			catch (EllerenException exEllerenExceptCatch)
			{
				exEllerenExceptCatch.NtOutwithMode();
			}
			catch (Exception excetion)
			{
				exMiwAppLaunch.SetParameter(excetion.Message);
				exMiwAppLaunch.NtErrOutWithDialog();
			}
			finally
			{
				exMiwAppLaunch.NtLogOut(1, ActionInfoFirmware.Instance.strNoErrThrow);
			}
		}

		private string[] GetStringArray(PropDevice pr_pDevinfo)
		{
			string[] sDevData = null;
			EllerenException exAppParameter = new EllerenException(m_strTitle + ActionInfoFirmware.Instance.strGetStringArray);

			try
			{
				// The array exists before the fields are read, so a failure while reading them
				// still returns an array with null slots rather than null.
				sDevData = new string[3];

				sDevData[0] = pr_pDevinfo.propFWInfo.propModel;
				sDevData[1] = pr_pDevinfo.propFWInfo.propSerialno;
				sDevData[2] = pr_pDevinfo.propFWInfo.propFWVer;

			}
			catch (EllerenException exEllerenExceptCatch)
			{
				exEllerenExceptCatch.NtOutwithMode();
			}
			catch (Exception excetion)
			{
				exAppParameter.SetParameter(excetion.Message);
				exAppParameter.NtErrOutWithDialog();
			}
			finally
			{
				exAppParameter.NtLogOut(1, ActionInfoFirmware.Instance.strNoErrThrow);
			}
			return sDevData;
		}
		// フォームクローズイベント
		private void OnFormClosed( Object sender, FormClosedEventArgs e )
		{
			AbXmlParam	iPmNotify;

			EllerenException exmiLaunch = new EllerenException(m_strTitle + ActionInfoFirmware.Instance.strClosedEvent);

			try
			{
				// The registered list is saved first so that changes made by OnAdd, which are held
				// only in memory, reach the settings file.
				saveProperties();

				// The checkbox state is copied into the shared notify setting and written out, so
				// the constructor shows it again the next time the dialog opens.
				InitData.Instance.ParamFWNotifyInstance.propbnotify = m_cbCheck.Checked;
				iPmNotify	= (AbXmlParam)InitData.Instance.ParamFWNotifyInstance;

				// ここでチェックボックスの状態を保存する
				InitData.Instance.XmlParmIOInstance.SaveXmlParam( iPmNotify, true );
			}
			catch (EllerenException exEllerenExceptCatch)
			{
				exEllerenExceptCatch.NtOutwithMode();
			}
			catch (Exception exception)
			{
				exmiLaunch.SetParameter(exception.Message);
				exmiLaunch.NtErrOutWithDialog();
			}
			finally
			{
				exmiLaunch.NtLogOut(1, ActionInfoFirmware.Instance.strNoErrThrow);
			}
		}

		/**
		 *  フォームロードイベント
		 */
		private void OnLoad( object sender, EventArgs e )
		{
			// デバイスマネージャの情報に更新する
			getDevice();
			// Runs after getDevice so the lower grid shows versions that getDevice's
			// updateFWProperties calls may have just changed; both depend on the constructor's
			// LoadProperties having filled m_xmlPmDevice before Load fires.
			getDeviceList();
			// The grids were added to the form after m_pnlMain, which places them behind it in the
			// control order; bringing them to the front keeps them visible over the panel.
			m_dgvFWManager.BringToFront();
			m_dgvDeviceMg.BringToFront();
		}

		//情報ページのURLを起動する
		private void updateURL(int linknum)
		{
			string	new_url;

			new_url = ActionInfoFirmware.Instance.New_infoUrl;

			// Process.Start with a URL asks the shell to open it with the default handler.
			System.Diagnostics.Process.Start(new_url);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the panel, buttons, labels and checkbox and wires the events: m_btOK runs
		/// OnReflesh, m_btCancel runs OnAdd, m_btRefresh runs OnCheckConfirm, m_btClose runs OnEnd,
		/// plus the Load and FormClosed handlers. The two grids are created in the constructor, not
		/// here.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceManager));
			this.m_btOK = new System.Windows.Forms.Button();
			this.m_btCancel = new System.Windows.Forms.Button();
			this.m_btRefresh = new System.Windows.Forms.Button();
			this.m_btClose = new System.Windows.Forms.Button();
			this.m_pnlMain = new System.Windows.Forms.Panel();
			this.m_lbNode = new System.Windows.Forms.Label();
			this.m_cbCheck = new System.Windows.Forms.CheckBox();
			this.m_lbFirmware = new System.Windows.Forms.Label();
			this.m_lbDevice = new System.Windows.Forms.Label();
			this.m_pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_btOK
			// 
			this.m_btOK.Location = new System.Drawing.Point(149, 189);
			this.m_btOK.Margin = new System.Windows.Forms.Padding(2);
			this.m_btOK.Name = "m_btOK";
			this.m_btOK.Size = new System.Drawing.Size(56, 21);
			this.m_btOK.TabIndex = 0;
			this.m_btOK.Text = "m_btOK";
			this.m_btOK.UseVisualStyleBackColor = true;
			this.m_btOK.Click += new System.EventHandler(this.OnReflesh);
			// 
			// m_btCancel
			// 
			this.m_btCancel.Location = new System.Drawing.Point(149, 354);
			this.m_btCancel.Margin = new System.Windows.Forms.Padding(2);
			this.m_btCancel.Name = "m_btCancel";
			this.m_btCancel.Size = new System.Drawing.Size(56, 21);
			this.m_btCancel.TabIndex = 1;
			this.m_btCancel.Text = "m_btCancel";
			this.m_btCancel.UseVisualStyleBackColor = true;
			this.m_btCancel.Click += new System.EventHandler(this.OnAdd);
			// 
			// m_btRefresh
			// 
			this.m_btRefresh.Location = new System.Drawing.Point(276, 24);
			this.m_btRefresh.Margin = new System.Windows.Forms.Padding(2);
			this.m_btRefresh.Name = "m_btRefresh";
			this.m_btRefresh.Size = new System.Drawing.Size(28, 27);
			this.m_btRefresh.TabIndex = 2;
			this.m_btRefresh.Text = "m_btRefresh";
			this.m_btRefresh.UseVisualStyleBackColor = true;
			this.m_btRefresh.Click += new System.EventHandler(this.OnCheckConfirm);
			// 
			// m_btClose
			// 
			this.m_btClose.Location = new System.Drawing.Point(285, 396);
			this.m_btClose.Margin = new System.Windows.Forms.Padding(2);
			this.m_btClose.Name = "m_btClose";
			this.m_btClose.Size = new System.Drawing.Size(56, 21);
			this.m_btClose.TabIndex = 3;
			this.m_btClose.Text = "m_btClose";
			this.m_btClose.UseVisualStyleBackColor = true;
			this.m_btClose.Click += new System.EventHandler(this.OnEnd);
			// 
			// m_pnlMain
			// 
			this.m_pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_pnlMain.Controls.Add(this.m_lbNode);
			this.m_pnlMain.Controls.Add(this.m_cbCheck);
			this.m_pnlMain.Controls.Add(this.m_btOK);
			this.m_pnlMain.Controls.Add(this.m_btCancel);
			this.m_pnlMain.Controls.Add(this.m_btRefresh);
			this.m_pnlMain.Controls.Add(this.m_lbFirmware);
			this.m_pnlMain.Controls.Add(this.m_lbDevice);
			this.m_pnlMain.Location = new System.Drawing.Point(10, 10);
			this.m_pnlMain.Margin = new System.Windows.Forms.Padding(2);
			this.m_pnlMain.Name = "m_pnlMain";
			this.m_pnlMain.Size = new System.Drawing.Size(353, 379);
			this.m_pnlMain.TabIndex = 4;
			// 
			// m_lbNode
			// 
			this.m_lbNode.AutoSize = true;
			this.m_lbNode.Font = new System.Drawing.Font(System.Windows.Forms.Control.DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			this.m_lbNode.Location = new System.Drawing.Point(14, 170);
			this.m_lbNode.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.m_lbNode.Name = "m_lbNode";
			this.m_lbNode.Size = new System.Drawing.Size(63, 12);
			this.m_lbNode.TabIndex = 3;
			this.m_lbNode.Text = "m_lbNode";
			// 
			// m_cbCheck
			// 
			this.m_cbCheck.AutoSize = true;
			this.m_cbCheck.Location = new System.Drawing.Point(7, 6);
			this.m_cbCheck.Margin = new System.Windows.Forms.Padding(2);
			this.m_cbCheck.Name = "m_cbCheck";
			this.m_cbCheck.Size = new System.Drawing.Size(175, 16);
			this.m_cbCheck.TabIndex = 2;
			this.m_cbCheck.Text = "m_cbCheck";
			this.m_cbCheck.UseVisualStyleBackColor = true;
			// 
			// m_lbFirmware
			// 
			this.m_lbFirmware.AutoSize = true;
			this.m_lbFirmware.Location = new System.Drawing.Point(4, 216);
			this.m_lbFirmware.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.m_lbFirmware.Name = "m_lbFirmware";
			this.m_lbFirmware.Size = new System.Drawing.Size(105, 12);
			this.m_lbFirmware.TabIndex = 1;
			this.m_lbFirmware.Text = "m_lbFirmware";
			// 
			// m_lbDevice
			// 
			this.m_lbDevice.AutoSize = true;
			this.m_lbDevice.Location = new System.Drawing.Point(4, 36);
			this.m_lbDevice.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.m_lbDevice.Name = "m_lbDevice";
			this.m_lbDevice.Size = new System.Drawing.Size(100, 12);
			this.m_lbDevice.TabIndex = 0;
			this.m_lbDevice.Text = "m_lbDevice";
			// 
			// DeviceManager
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(373, 428);
			this.Controls.Add(this.m_btClose);
			this.Controls.Add(this.m_pnlMain);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(2);
			this.Name = ActionInfoFirmware.Instance.propfrmDevManager;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = ActionInfoFirmware.Instance.propfrmDevManager;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
			this.Load += new System.EventHandler(this.OnLoad);
			this.m_pnlMain.ResumeLayout(false);
			this.m_pnlMain.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}

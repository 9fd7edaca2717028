/*
 * Looks up the installed UI culture and the locale IDs supported for four categories, then picks
 * the ID that best matches that culture. Locale data is loaded lazily: the first call to
 * GetRocaleIDList, or to a culture getter while its value is null, runs LoadLocales. LoadLocales
 * reads the culture first, then the locale file whose folder comes from an install directory in
 * the registry. Errors are written to the log through EllerenException instead of being thrown, so
 * callers see only null or fallback results. The registry key is only read while locales are being
 * loaded.
 */
namespace NorreRa.Env.Locale
{
	using NorreRa;
	using NorreRa.ComConst;
	using NorreRa.EllerenExcept;
	using NorreRa.NtComDll;
	using NorreRa.Properties;
	using System;
	using System.Collections;
	using System.Globalization;
	using System.IO;
	using System.Text;

	public class LocaleID
	{
		/// <summary>
		/// Single shared object, created by the first read of getInstance.
		/// </summary>
		private static LocaleID instance;
		private string logPrefix;
		/// <summary>
		/// localeName and languageName stay null until LoadCulture succeeds, and a null value makes
		/// their getters run LoadLocales again.
		/// </summary>
		private string localeName;
		private string languageName;
		/// <summary>
		/// The four lists stay null until LoadLocales runs, and any one of them being null makes
		/// GetRocaleIDList load all of them again.
		/// </summary>
		private ArrayList licenseLocales;
		private ArrayList programLocales;
		private ArrayList profileLocales;
		private ArrayList firmwareLocales;
		/// <summary>
		/// Fallback ID that is added to every list when the locale file could not be read.
		/// </summary>
		private string defaultLocale;
		/// <summary>
		/// A null value makes ReadLocaleFile build the default root plus web key.
		/// </summary>
		private string regKey;

		private LocaleID()
		{
			this.logPrefix = (string)g.su();
			this.localeName = null;
			this.languageName = null;
			this.defaultLocale = (string)g.sv();
		}

		/// <summary>
		/// Each call replaces all four lists with new empty ones, so lists handed out earlier are
		/// not updated by a reload. If reading stops partway through, entries read before the error
		/// stay and the default is added after them. A file that exists but has no matching keys
		/// leaves the lists empty.
		/// </summary>
		private void LoadLocales()
		{
			var log = new EllerenException(this.logPrefix + (string)g.st());
			try {
				log.NtLogOut(1, (string)g.lj());
				this.licenseLocales = new ArrayList();
				this.licenseLocales.Clear();
				this.programLocales = new ArrayList();
				this.programLocales.Clear();
				this.profileLocales = new ArrayList();
				this.profileLocales.Clear();
				this.firmwareLocales = new ArrayList();
				this.firmwareLocales.Clear();
				// The culture is read before the file because ConvertRocaleID compares list
				// entries against both culture values.
				this.LoadCulture();
				// False means the registry value was missing, the file was missing, or reading
				// failed.
				if (this.ReadLocaleFile()
				    != true) {
					this.licenseLocales.Add(this.defaultLocale);
					this.programLocales.Add(this.defaultLocale);
					this.profileLocales.Add(this.defaultLocale);
					this.firmwareLocales.Add(this.defaultLocale);
				}
			} catch (EllerenException mex) {
				mex.NtOutwithMode();
			} catch (Exception ex) {
				log.SetParameter(ex.Message);
				log.NtErrOutWithDialog();
			} finally {
				log.NtLogOut(1, (string)g.lk());
			}
		}

		/// <summary>
		/// InstalledUICulture is the culture the operating system was installed with, not the
		/// current thread's culture; for example, ja-JP gives localeName "ja-JP" and languageName
		/// "ja".
		/// </summary>
		private void LoadCulture()
		{
			var log = new EllerenException(this.logPrefix + (string)g.ss());
			try {
				log.NtLogOut(1, (string)g.lj());
				var culture = CultureInfo.InstalledUICulture;
				this.localeName = culture.Name;
				this.languageName = culture.TwoLetterISOLanguageName;
			} catch (EllerenException mex) {
				mex.NtOutwithMode();
			} catch (Exception ex) {
				log.SetParameter(ex.Message);
				log.NtErrOutWithDialog();
			} finally {
				log.NtLogOut(1, (string)g.lk());
			}
		}

		/// <summary>
		/// Returns true only when the file exists and every line was read without an exception.
		/// Lines that are empty or start with the comment prefix are skipped.
		/// </summary>
		private bool ReadLocaleFile()
		{
			var result = false;
			string message = null;
			string firmwareDir = null;
			string iniPath = null;
			var keySeparator = new string[] { (string)g.kz() };
			var valueSeparator = new string[] { (string)g.si() };
			string line = null;
			var log = new EllerenException(this.logPrefix + (string)g.sj());
			try {
				log.NtLogOut(1, (string)g.lj());
				if (this.regKey == null) {
					this.regKey = AbComConst.REG_KEY_ROOT + AbComConst.REG_KEY_DEF_WEB;
				}
				var installDir = new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);
				// A failed lookup throws here, the outer catch logs it, and result stays false.
				if (NtComDllCtrl.GetSzEntry(AbComConst.REG_LOCAL_MACHINE, this.regKey, AbComConst.REG_KEY_INSTALLDIR, installDir)
				    != AbComConst.NT_SUCCESS) {
					log.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)g.sk() + this.regKey + (string)g.le());
					throw log;
				}
				firmwareDir = installDir.ToString() + (string)g.sl();
				iniPath = firmwareDir + (string)g.sm();
				// The reader is null when the file is missing; the else branch below then reports
				// the error.
				var reader = File.Exists(iniPath) ? new StreamReader(iniPath, Encoding.UTF8) : null;
				try {
					if (File.Exists(iniPath)) {
						while ((line = reader.ReadLine()) != null) {
							if (!line.StartsWith((string)g.lc())
							    && line != "") {
								// A count of 2 splits only at the first separator, so the value
								// can contain the separator again. A key with nothing after the
								// separator gives one part and is skipped.
								var parts = line.Split(keySeparator, 2, StringSplitOptions.RemoveEmptyEntries);
								if (parts.Length < 2) {
									continue;
								}
								// Keys must match exactly and unknown keys are ignored. A repeated
								// key appends its IDs again, and duplicates are kept.
								if (parts[0] == (string)g.sn()) {
									var ids = parts[1].Split(valueSeparator, StringSplitOptions.RemoveEmptyEntries);
									for (var i = 0; i < ids.Length; i++) {
										this.licenseLocales.Add(ids[i]);
									}
								} else if (parts[0] == (string)g.so()) {
									var ids = parts[1].Split(valueSeparator, StringSplitOptions.RemoveEmptyEntries);
									for (var i = 0; i < ids.Length; i++) {
										this.programLocales.Add(ids[i]);
									}
								} else if (parts[0] == (string)g.sp()) {
									var ids = parts[1].Split(valueSeparator, StringSplitOptions.RemoveEmptyEntries);
									for (var i = 0; i < ids.Length; i++) {
										this.profileLocales.Add(ids[i]);
									}
								} else if (parts[0] == (string)g.sq()) {
									var ids = parts[1].Split(valueSeparator, StringSplitOptions.RemoveEmptyEntries);
									for (var i = 0; i < ids.Length; i++) {
										this.firmwareLocales.Add(ids[i]);
									}
								}
							}
						}
					} else {
						message = (string)g.sr() + iniPath + (string)g.le();
						log.SetParameter(EllerenException.OUT_MODE_ERROUT, message);
						throw log;
					}
					result = true;
				} catch (EllerenException mex) {
					mex.NtOutwithMode();
				} catch (Exception ex) {
					log.SetParameter(ex.Message);
					log.NtErrOutWithDialog();
				} finally {
					if (reader != null) {
						reader.Close();
					}
				}
			} catch (EllerenException mex) {
				mex.NtOutwithMode();
			} catch (Exception ex) {
				log.SetParameter(ex.Message);
				log.NtErrOutWithDialog();
			} finally {
				log.NtLogOut(1, (string)g.lk());
			}
			return result;
		}

		/// <summary>
		/// Returns the stored list itself, so a caller that changes it changes this object's state.
		/// An enum value outside the four cases returns null.
		/// </summary>
		public ArrayList GetRocaleIDList(programList info)
		{
			if (this.licenseLocales == null || this.programLocales == null || this.profileLocales == null || this.firmwareLocales == null) {
				this.LoadLocales();
			}
			if (info == programList.License) {
				return this.licenseLocales;
			}
			if (info == programList.Program) {
				return this.programLocales;
			}
			if (info == programList.Profile) {
				return this.profileLocales;
			}
			if (info == programList.firmware) {
				return this.firmwareLocales;
			}
			return null;
		}

		/// <summary>
		/// Prefers the full culture name, then the two-letter language, then the first listed ID.
		/// Example: with the list ["en-US","ja"] and culture ja-JP, "ja-JP" is missing and "ja" is
		/// found, so the result is "ja"; with ["en-US"] alone the result is "en-US". An empty list
		/// logs an error and returns null.
		/// </summary>
		public string ConvertRocaleID(programList info)
		{
			ArrayList list;
			string result = null;
			var log = new EllerenException(this.logPrefix + (string)g.sg());
			try {
				log.NtLogOut(1, (string)g.lj());
				list = this.GetRocaleIDList(info);
				if (list.Count == 0) {
					log.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)g.sh());
					throw log;
				}
				if (list.Contains(this.propGetRocaleid)) {
					result = this.propGetRocaleid;
				} else if (list.Contains(this.propGetRocaleLangid)) {
					result = this.propGetRocaleLangid;
				} else {
					result = (string)list[0];
				}
			} catch (EllerenException mex) {
				mex.NtOutwithMode();
			} catch (Exception ex) {
				log.SetParameter(ex.Message);
				log.NtErrOutWithDialog();
			} finally {
				log.NtLogOut(1, (string)g.lk());
			}
			return result;
		}

		/// <summary>
		/// Takes effect only when locales are next loaded.
		/// </summary>
		public string propRegKey {
			set {
				this.regKey = value;
			}
		}

		public string propGetRocaleid {
			get {
				if (this.localeName == null) {
					this.LoadLocales();
				}
				return this.localeName;
			}
		}

		public string propGetRocaleLangid {
			get {
				if (this.languageName == null) {
					this.LoadLocales();
				}
				return this.languageName;
			}
		}

		public static LocaleID getInstance {
			get {
				return instance 
				       ?? (instance = new LocaleID());
			}
		}

		static LocaleID()
		{
		}

		public enum programList
		{
			License = 0,
			Program = 1,
			Profile = 2,
			firmware = 3
		}
	}
}

/*
 * Puts printer details into text boxes and localized strings into labels, and lets the caller
 * choose which controls show and whether the serial number box takes typing. Callers write values
 * with the set methods and read them back with the get methods. setTbxModelName and setTbxSerialNo
 * hide their box instead of writing an empty value. The init methods switch ReadOnly, cursor and
 * visibility. The Enter handlers send focus to lbModelNo when a box is read-only, and the KeyPress
 * handler filters serial number input.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Text;

#pragma warning disable 1591

namespace TelriVik.Firmware
{
	public partial class WzdPanelPagePrinterInfo : UserControl
	{
		public WzdPanelPagePrinterInfo()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		
		public void localizeLbPageMsg1(string textStr)
		{
			this.lbModelNo.Text = textStr;
		}
		
		public void localizeLbPageMsg2(string textStr)
		{
			this.lbModelNoTitle.Text = textStr;
		}
		
		public void localizeLbPageMsg3(string textStr)
		{
			this.lbFWVersionTitle.Text = textStr;
		}
		
		public void localizeLbPageMsg4(string textStr)
		{
			this.lbFWVersion.Text = textStr;
		}
		
		public void localizeLbPageMsg6(string textStr)
		{
			this.lbIFFWVersion.Text = textStr;
		}
		
		public void localizeLbPageMsg7(string textStr)
		{
			this.lbSerialNoTitle.Text = textStr;
		}
		
		public void localizeLbPageMsg8(string textStr)
		{
			this.lbSerialNo.Text = textStr;
		}


		public void setTbxModelName(string textStr)
		{

			// A null or empty value only hides the box and keeps its earlier text, so
			// getTbxModelName still returns that text.
			if (textStr == null || textStr == "")
			{
				this.tbxModelNo.Visible = false;
			}
			else
			{
				this.tbxModelNo.Text = textStr;
				
			}
		}


		public void setTbxFWVersion(string textStr)
		{
			this.tbxFWVersion.Text = textStr;
		}
		
		
		public void setTbxSerialNo(string textStr)
		{

			// Same rule as the model name: empty input hides the box and leaves its old text,
			// which getTbxSerialNo still returns.
			if (textStr == null || textStr == "")
			{
				this.tbxSerialNo.Visible = false;
			}
			else
			{
				this.tbxSerialNo.Text = textStr;
			}
		}
		
		public void setTbxIFFWVersion(string textStr)
		{
			this.tbxIFFWVersion.Text = textStr;
		}
		
		
		public string getTbxModelName()
		{
			return this.tbxModelNo.Text;
		}
		
		public string getTbxFWVersion()
		{
			return this.tbxFWVersion.Text;
		}
		
		public string getTbxSerialNo()
		{
			return this.tbxSerialNo.Text;
		}


		/// <summary>
		/// tbxIFFWVersion and lbSerialNo are always shown or hidden together here.
		/// </summary>
		public void initIFFWVersionControl(bool bIsView)
		{
			if (bIsView == true)
			{
				this.tbxIFFWVersion.Visible = true;
				this.lbSerialNo.Visible = true;
			}
			else
			{
				this.tbxIFFWVersion.Visible = false;
				this.lbSerialNo.Visible = false;
			}
		}

		
		/// <summary>
		/// Along with ReadOnly and the cursor, this shows lbIFFWVersionTitle only when the serial
		/// number can be edited.
		/// </summary>
		public void initSerialNoControl(bool bIsReadOnly)
		{
			if (bIsReadOnly == true)
			{
				this.tbxSerialNo.ReadOnly = true;
				this.tbxSerialNo.Cursor = System.Windows.Forms.Cursors.No;
				
				this.lbIFFWVersionTitle.Visible = false;
			}
			else
			{
				this.tbxSerialNo.ReadOnly = false;
				this.tbxSerialNo.Cursor = System.Windows.Forms.Cursors.IBeam;
				
				this.lbIFFWVersionTitle.Visible = true;
			}
		}


		/// <summary>
		/// true shows tbxIFFWVersion and false hides it, without changing lbSerialNo.
		/// </summary>
		public void initIFFWVersion(bool bIsReadOnly)
		{
			if (bIsReadOnly == true)
			{
				this.tbxIFFWVersion.Visible = true;
			}
			else
			{
				this.tbxIFFWVersion.Visible = false;
			}
		}
		
		
		public void initModelNoControl(bool bIsReadOnly)
		{
			if (bIsReadOnly == true)
			{
				this.tbxModelNo.ReadOnly = true;
				this.tbxModelNo.Cursor = System.Windows.Forms.Cursors.No;
			}
			else
			{
				this.tbxModelNo.ReadOnly = false;
				this.tbxModelNo.Cursor = System.Windows.Forms.Cursors.IBeam;
			}
		}
		


#region Respond to user's events

		private void tbxFWVersion_Enter(object sender, System.EventArgs e)
		{
			// Each time the box is entered, focus is sent to lbModelNo.
			this.lbModelNo.Focus();
		}


		private void tbxModelNo_Enter(object sender, System.EventArgs e)
		{
			if (this.tbxModelNo.ReadOnly)
			{
				this.lbModelNo.Focus();
			}
		}

		
		private void tbxSerialNo_Enter(object sender, System.EventArgs e)
		{
			// Focus moves away only while the box is read-only, so after
			// initSerialNoControl(false) the box keeps focus for typing.
			if (this.tbxSerialNo.ReadOnly)
			{
				this.lbModelNo.Focus();
			}

		}


		
		private void tbxSerialNo_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{

			// allow the backspace key
			if ( e.KeyChar == '\b')
			{
				// Backspace is let through before the length check, so a value already at 17 bytes
				// can still be shortened.
				e.Handled = false;
				return;
			}

			Encoding encode = Encoding.GetEncoding("utf-8");

			// Counts the UTF-8 bytes of the current text plus the new key: with 16 characters the
			// 17th is accepted, but an 18th gives 18 and is rejected.
			if (encode.GetByteCount(tbxSerialNo.Text + e.KeyChar) > 17)
			{
				e.Handled = true;
				return;
			}

			String regStr = @"^[a-zA-Z0-9]+$";

			// Only ASCII letters and digits pass. Each of these is one UTF-8 byte, so the 17-byte
			// limit means 17 characters.
			if (Regex.IsMatch(e.KeyChar.ToString(), regStr) == false)
			{
				e.Handled = true;
				return;
			}
		}


#endregion Respond to user's events



		/// <summary>
		/// The designer hooks this handler to Load, and it does nothing. All setup comes from the
		/// caller's set and init calls.
		/// </summary>
		private void WzdPanelPagePrinterInfo_Load(object sender, EventArgs e)
		{
		}




	}

}

#pragma warning restore 1591

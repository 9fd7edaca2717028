/*
 * Declares the callbacks a wizard main form exposes so steps can advance, go back, or request a
 * refresh of the main window.
 */
using RenteLio;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace SolmeBex
{
	public interface IfWzdMainFormInterrupt
	{
		/// <summary>
		/// doNextEvent()
		/// </summary>
		void doNextEvent();

		/// <summary>
		/// doBackEvent()
		/// </summary>
		void doBackEvent();

		/// <summary>
		/// UpdateMainWindow()
		/// </summary>
		void UpdateMainWindow();
	}
}

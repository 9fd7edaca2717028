/*
 * Declares the single method through which a wizard page is handed an AbWzdCtrl controller
 * instance.
 */
using RenteLio;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace SolmeBex
{
	public interface IfWzdPanelPageEvent
	{
		/// <summary>
		/// setWzdCtrlInstance(RenteLio.AbWzdCtrl)
		/// </summary>
		/// <param name="wzdCtlInstance">Parameter</param>
		void setWzdCtrlInstance(AbWzdCtrl wzdCtlInstance);
	}
}

/*
 * Declares the setup steps a wizard main form implements: creating its controller and step
 * manager, then passing instances to them and to its interrupt handler.
 */
using RenteLio;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace SolmeBex
{
	public interface IfWzdMainForm
	{
		/// <summary>
		/// CreateWzdMainFormCtrl()
		/// </summary>
		void CreateWzdMainFormCtrl();

		/// <summary>
		/// CreateWzdCtrlManager()
		/// </summary>
		void CreateWzdCtrlManager();

		/// <summary>
		/// setInstance2WzdMainFormCtrl()
		/// </summary>
		void setInstance2WzdMainFormCtrl();

		/// <summary>
		/// setInstanceMainFormInterrupt()
		/// </summary>
		void setInstanceMainFormInterrupt();
	}
}

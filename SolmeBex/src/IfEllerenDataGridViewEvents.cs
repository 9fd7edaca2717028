/*
 * Declares one callback through which a data grid reports a link click by integer index.
 */
using RenteLio;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace SolmeBex
{
	public interface IfEllerenDataGridViewEvents
	{
		/// <summary>
		/// doLinkClickEvent(int index)
		/// </summary>
		/// <param name="index">Parameter</param>
		void doLinkClickEvent(int index);
	}
}

/*
 * A user control whose only work is its designer setup.
 */
using System.Windows.Forms;

namespace TelriVik.Program
{
    public partial class WzdPanelPageOptMethod : UserControl
    {
        public WzdPanelPageOptMethod()
        {
            InitializeComponent();
        }
    }
}

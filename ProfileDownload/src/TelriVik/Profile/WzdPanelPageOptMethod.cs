/*
 * Empty user control that serves as the method options panel. It only creates its component
 * container and sets font-based scaling, and Dispose releases that container.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelriVik.Profile {
  public class WzdPanelPageOptMethod : System.Windows.Forms.UserControl {

    private System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing) {
      // The container is disposed only on an explicit Dispose call, not during finalization.
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.AutoScaleMode = AutoScaleMode.Font;
    }

    // コンストラクタ
    public WzdPanelPageOptMethod() {
      InitializeComponent();
    }
  }
}

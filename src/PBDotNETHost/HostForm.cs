using System;
using System.Threading;
using System.Windows.Forms;
using System.Security;
using System.Security.Policy;
using System.Security.Permissions;

namespace PBDotNETHost
{
	public class HostForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		public HostForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void HostForm_Load(object sender, System.EventArgs e)
		{
			HostWork hw = new HostWork(Program.m_args);
			ThreadStart ts = new ThreadStart(hw.DoWork);
			Thread t = new Thread(ts);
			// The guest runs on its own single-threaded apartment thread, which Windows Forms and
			// COM code in the guest require.
			t.SetApartmentState(ApartmentState.STA);
			t.Start();
			// Join blocks the Load handler, so the form stays unshown and unresponsive until the
			// guest program returns.
			t.Join();
		}
			
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// HostForm
			// 
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Name = "HostForm";
			this.Load += new System.EventHandler(this.HostForm_Load);
			this.ResumeLayout(false);

		}
		#endregion
	}
}

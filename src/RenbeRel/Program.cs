using System;

namespace RenbeRel
{
    static class Program {
	/// <summary>
	/// 해당 응용 프로그램의 주 진입점입니다.
	/// </summary>
         [STAThread]
        static void Main() {

            System.Windows.Forms.Application.EnableVisualStyles();

            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            // Mono marshals every WinForms synchronization context through one control made on the first thread
            // that asks for it: make it here, on the UI thread, before the splash thread starts.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new System.Windows.Forms.WindowsFormsSynchronizationContext());

                    RenbeRel.Splasher.Show(typeof(RenbeRel.frmSplash));
               

                    System.Windows.Forms.Application.Run(new RenbeRel.Form1());
           
        }
    }
}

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

                    RenbeRel.Splasher.Show(typeof(RenbeRel.frmSplash));
               

                    System.Windows.Forms.Application.Run(new RenbeRel.Form1());
           
        }
    }
}

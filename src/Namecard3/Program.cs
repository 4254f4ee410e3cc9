using System;
using System.Windows.Forms;

namespace Namecard3
{
    internal static class Program
    {
        /// <summary>
        /// 애플리케이션의 주 진입점입니다.
        /// 첫 번째 인수가 있으면 서버 주소(ApiService.ServerBaseUrl)로 사용합니다.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                ApiService.ServerBaseUrl = args[0];
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Login());
        }
    }
}

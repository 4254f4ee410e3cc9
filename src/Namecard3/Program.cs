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
            // 로그인 창이 닫히면 프로그램이 끝납니다. (로그인 뒤의 메인 창은 이 코드에 없습니다)
            using (var login = new Login())
            {
                login.ShowDialog();
            }
        }
    }
}

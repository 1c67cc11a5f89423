/*
 * Starts the application as a single instance that runs with administrator rights. A named mutex
 * decides whether another copy is already running. If none is, the code may run a bundled
 * devcon.exe chosen by Windows version. It then either relaunches itself elevated through the
 * runas verb and exits, or shows MainForm. The mutex is released before the elevated relaunch so
 * that the new copy is not turned away as a duplicate.
 */
using System;
using System.Windows.Forms;
using System.Security.Principal;
using System.Diagnostics;

namespace LanleVex
{
    
    static class Program
    {
        [STAThread]
        static void Main()
        {
            string mutexKey = "lanlevex"; // 값은 자유
            bool createMutex; // mutex 생성(true : 실행중 파일 업는 경우)
            // With initial ownership requested, createMutex is true only for the process that
            // creates this name; a later copy gets false and goes to the message box.
            System.Threading.Mutex mutex = new System.Threading.Mutex(true, mutexKey, out createMutex);

            if (createMutex) // mutex 생성
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(true);

                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                bool hasAdministrativeRight = principal.IsInRole(WindowsBuiltInRole.Administrator); //관리자 권한으로 실행되었는지 체크

                OperatingSystem os = Environment.OSVersion;
                // Only Win32NT with major version 5 or 6 starts a process; the Win32Windows branch
                // and every other version do nothing.
                switch (os.Platform)
                {
                    case PlatformID.Win32Windows:
                        {
                            if (os.Version.Major == 4)
                            {
                                switch (os.Version.Minor)
                                {
                                    case 0: // Microsoft Windows 95 
                                    case 10: // Microsoft Windows 98 
                                    case 90: //Microsoft Windows Me
                                        break;
                                }
                            }
                        }
                        break;
                    case PlatformID.Win32NT:
                        {
                            switch (os.Version.Major)
                            {
                                case 4:
                                    {
                                        break;
                                    }
                                case 5: // Microsoft Windows NT 5.0/2000 
                                    // For major 5, only minor 1 runs the XP copy of devcon.exe
                                    // against the SourceFilter.inf that sits beside the
                                    // executable; minors 0 and 2 do nothing.
                                    if (os.Version.Minor == 2)
                                    {

                                    }
                                    else if (os.Version.Minor == 1)
                                        Process.Start(Application.StartupPath + "\\XP\\devcon.exe", "install \"" + Application.StartupPath + "\\SourceFilter.inf\" sourcefilter");
                                    else if (os.Version.Minor == 0)
                                    {

                                    }
                                    break;
                                case 6: // Microsoft Windows Vista 계열 
                                    // For major 6, only minor 1 runs the WIN7 copy; Process.Start
                                    // is not awaited, so the install runs alongside startup and
                                    // its exit code is not checked.
                                    if (os.Version.Minor == 1)
                                        Process.Start(Application.StartupPath + "\\WIN7\\devcon.exe", "install \"" + Application.StartupPath + "\\SourceFilter.inf\" sourcefilter");
                                    else if (os.Version.Minor == 0)
                                    {

                                    }
                                    break;
                            }
                        }
                        break;
                }


                // The devcon step above comes before this check, so an unelevated launch and its
                // elevated copy each run it.
                if (!hasAdministrativeRight)
                {
                    ProcessStartInfo proc = new ProcessStartInfo();
                    proc.Verb = "runas";
                    proc.FileName = Application.ExecutablePath;
                    // The mutex is let go first, so the elevated copy can create it.
                    mutex.ReleaseMutex();
                    mutex.Close();
                    try
                    {
                        Process.Start(proc);
                    }
                    catch
                    {
                        // The user refused the elevation.
                        // Do nothing and return directly ...        
                    }
                    return; // 프로세스 종료
                }

                Application.Run(new MainForm());

                // On this path the mutex is released only after the main window closes and
                // Application.Run returns.
                mutex.ReleaseMutex();
            }
            else // 실행중인 파일이 존재 할 때
            {
                MessageBox.Show("프로그램이 실행중입니다.");
                Application.Exit(); // 실행 종료
            }
        }
    }
}

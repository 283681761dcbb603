/*
 * Runs setup steps for an installed application, treating the folder above the executable's own
 * folder as the main folder. It first builds an OS, bitness and culture summary plus a version and
 * environment listing and hands both to exGate1. Any failure in that step is ignored. It then
 * copies sysio.dat into a shared VisoInstallInfo folder and runs ngen on vapp.exe behind a modal
 * form. Finally it runs the matching DPInst executable unless a marker file shows an earlier
 * successful run.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Diagnostics;
using System.Text;
using System.Globalization;

namespace StartDriverInstallation
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string exe_path = Application.ExecutablePath;
            exe_path = Path.GetDirectoryName(exe_path);
            // Example: an executable at C:\App\bin\setup.exe gives exe_path C:\App\bin and
            // main_folder C:\App.
            DirectoryInfo main_folder_info = Directory.GetParent(exe_path);
            string main_folder = main_folder_info.FullName;

            //Obtain the sub-dir if SKD file is in sub-dir
            string sub_dir_name = null;
            // The same path is read below for the summary and used again later as the copy source.
            string serial_sub_dir_file_path = main_folder + "\\sysio.dat";
            try
            {
                //Obtain OS Info
                Common.OSVersionInfo info = new Common.OSVersionInfo(Common.OSPlatformId.Win32NT, Environment.OSVersion.Version.Major, Environment.OSVersion.Version.Minor, false);
                String bitType = "??bit";
                // Bitness comes from this process's pointer size: 4 bytes gives 32bit, 8 gives
                // 64bit, and any other size keeps the ??bit placeholder.
                if (IntPtr.Size == 4)
                {
                    bitType = "32bit";
                }
                if (IntPtr.Size == 8)
                {
                    bitType = "64bit";
                }
                CultureInfo ci = CultureInfo.CurrentCulture;
                string culture = ci.ToString();

                string extra_info = info + " - " + bitType + " - " + culture;
                if (File.Exists(serial_sub_dir_file_path))
                {
                    // The whole file text, including any trailing newline, is appended to
                    // extra_info as the sub-directory name.
                    sub_dir_name = File.ReadAllText(serial_sub_dir_file_path);
                }
                if (sub_dir_name != null)
                {
                    extra_info = extra_info + " - " + sub_dir_name;
                }

                /*
                 * We also send monitor email here
                 */ 
                FileVersionInfo v_version_info = null;
                string viso_driver = main_folder + "\\vapp.exe";
                if (File.Exists(viso_driver))
                {
                    v_version_info = FileVersionInfo.GetVersionInfo(viso_driver);
                }
                StringBuilder monitor_info = new StringBuilder();
                if (v_version_info == null)
                {
                    monitor_info.AppendLine("0.0");
                }
                else
                {
                    monitor_info.AppendLine(Convert.ToString(v_version_info.ProductMajorPart) + "." + Convert.ToString(v_version_info.ProductMinorPart));
                }
                monitor_info.AppendLine(main_folder);
                monitor_info.AppendLine("Windows Installer");
                monitor_info.AppendLine(Environment.Version.ToString());
                monitor_info.AppendLine(Environment.OSVersion.VersionString);

                StartDriverInstallation.ExGate1Web.ExGate1 exGate1 = new ExGate1Web.ExGate1();
                // Exceptions from any step in this block, including this call, are swallowed by
                // the catch below so the remaining setup still runs.
                exGate1.SendMonitorEmailAsync("monitor_install", extra_info, monitor_info.ToString(), false);
            }
            catch (Exception exp)
            {

            }
            /*
             * Copy .dat so that driver installation can find it
             * We put info in public application data
             */
            string InfoPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            InfoPath = InfoPath + @"\VisoInstallInfo";
            if (!Directory.Exists(InfoPath))
            {
                Directory.CreateDirectory(InfoPath);
            }
            string destination_dat_serial = InfoPath + @"\sysio.dat";
            // Any older copy is deleted first because File.Copy without overwrite throws when the
            // destination exists. If the source is missing, no copy is left at the destination.
            if (File.Exists(destination_dat_serial))
            {
                File.Delete(destination_dat_serial);
            }
            if (File.Exists(serial_sub_dir_file_path))
            {
                File.Copy(serial_sub_dir_file_path, destination_dat_serial);
            }

            try
            {
                string ngen = RuntimeEnvironment.GetRuntimeDirectory() + "ngen.exe";

                //Perform a ngen in order to speed up the program starting speed
                Process ngenProc = new Process();
                ngenProc.StartInfo.FileName = ngen;
                ngenProc.StartInfo.WorkingDirectory = exe_path;
                // This path is relative to WorkingDirectory, so it resolves to vapp.exe in the
                // main folder, the same file whose version was read above.
                ngenProc.StartInfo.Arguments = "..\\vapp.exe";
                ngenProc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                ngenProc.Start();

                Form1 hiddenForm = new Form1(ngenProc);
                // Form1 is handed the running ngen process, and ShowDialog blocks here until that
                // form closes.
                hiddenForm.ShowDialog();
                hiddenForm.TopMost = true;
                hiddenForm.Close();
            }
            catch (Exception exp)
            {

            }

            /*
              Check if winusb is already installed
            */
            int WinusbVersion6002InstallationFlag = 10001;
            bool bWin64System = false;
            if (IntPtr.Size == 8)
            {
                bWin64System = true;
            }
            // The marker, e.g. 10001.dat, is looked for both beside the executable and in the
            // shared info folder. Finding it in either place skips driver installation.
            if (File.Exists(exe_path + "\\" + Convert.ToString(WinusbVersion6002InstallationFlag) + ".dat") ||
                File.Exists(InfoPath + "\\" + Convert.ToString(WinusbVersion6002InstallationFlag) + ".dat"))
            {
                // WinUSB driver has been installed before, skip it
            }
            else
            {
                string dp_inst_path;
                // This flag follows the process pointer size, so a 32-bit process picks
                // DPInst.exe.
                if (bWin64System)
                {
                    dp_inst_path = exe_path + "\\" + "DPInst64.exe";
                }
                else
                {
                    dp_inst_path = exe_path + "\\" + "DPInst.exe";
                }
                Process driver_install_exe = new Process();
                driver_install_exe.StartInfo.FileName = dp_inst_path;
                driver_install_exe.StartInfo.Arguments = "/EL";
                driver_install_exe.Start();
                // Waiting for exit is required before ExitCode can be read below.
                driver_install_exe.WaitForExit();

                // Only a positive exit code writes the marker. Zero or a negative code leaves
                // none, so the next run starts DPInst again.
                if (driver_install_exe.ExitCode > 0)
                {
                    if (!Directory.Exists(InfoPath))
                    {
                        Directory.CreateDirectory(InfoPath);
                    }

                    // OpenWrite creates the file or opens an existing one without truncating it.
                    // Only the file's presence matters to the check above, not the single zero
                    // byte.
                    FileStream file_stream_dat = File.OpenWrite(InfoPath + "\\" + Convert.ToString(WinusbVersion6002InstallationFlag) + ".dat");
                    file_stream_dat.WriteByte(0);
                    file_stream_dat.Close();
                }

            }

        }
    }
}

/*
 * Starts the application as a single instance per user. If another process with the same name,
 * owned by the current user, is running, its window is restored and brought to the front and this
 * process exits. Otherwise it sets DPI awareness, supplies Japanese strings for the DotNetBar
 * colour picker and runs MainForm. A first command-line argument of "/h" (any case) runs a message
 * loop with no visible form, but only when the form reports it can stay resident; if it cannot,
 * Main returns and the process ends.
 */
using DevComponents.DotNetBar;
using System;
using System.Management;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace EntrustStamp
{
	static class Program
	{
		/// <summary>
		/// Callback for EnumWindows; returning false from it stops the enumeration.
		/// </summary>
		private delegate bool EnumWindowsProc( IntPtr hWnd , IntPtr lParam );
		/// <summary>
		/// Sent to the other instance's window only in the path where that window had to be found
		/// by its title.
		/// </summary>
		public const int WM_NORMALIZE = 6978;		// Formを通常状態に戻すメッセージ

		[DllImport( "user32.dll" )]
		private static extern bool SetProcessDPIAware();

		// ウィンドウの表示状態を変更する
		[DllImport( "USER32.DLL" , CharSet = CharSet.Auto )]
		private static extern int ShowWindow( IntPtr hWnd , int nCmdShow ); 
		
		// ウィンドウをアクティベートする
		[DllImport( "USER32.DLL" , CharSet = CharSet.Auto )]
		private static extern bool SetForegroundWindow( IntPtr hWnd );
		
		// 指定したウィンドウにメッセージを送信する
		[DllImport( "USER32.DLL" , CharSet = CharSet.Auto )]
		private static extern int SendMessage( IntPtr hwnd , int msg , int wParam, int lParam );

		// 指定コールバック処理毎に制御を戻しながら列挙し（列挙子）、列挙子から指定コールバック処理を呼び出す
		[DllImport( "user32" )]
		private static extern bool EnumWindows( EnumWindowsProc lpEnumFunc , IntPtr lparam );

		// 指定ウィンドウを作成したプロセスのIDを取得
		[DllImport( "user32" )]
		private static extern int GetWindowThreadProcessId( IntPtr hWnd , out int lpdwProcessId );


		[DllImport( "user32.dll" , CharSet = CharSet.Auto , SetLastError = true )]
		private static extern int GetWindowText( IntPtr hWnd , StringBuilder lpString , int nMaxCount );

		[DllImport( "user32.dll" , CharSet = CharSet.Auto , SetLastError = true )]
		private static extern int GetWindowTextLength( IntPtr hWnd );

		[STAThread]
		static void Main()
		{
			// Returns true when another instance for this user was found and acted on, so Main can
			// return at once; false means this process starts normally.
			Func<bool> activateRunningInstance = ()=>
			{
				// Asks WMI for the process owner. Win32_Process.GetOwner fills the array as user
				// then domain and returns 0 on success. Only the first returned row is checked,
				// and a process that has exited or whose owner can't be read yields false.
				Func<int , bool> isMyProcess = ( processId )=>
				{
					ManagementObjectSearcher wmiSearcher = new ManagementObjectSearcher( "Select * From Win32_Process Where ProcessID = " + processId );
					foreach( ManagementObject baseObj in wmiSearcher.Get() ){
						string[] wmiOwner = new string[2] { string.Empty , string.Empty };
						if( System.Convert.ToInt32(baseObj.InvokeMethod("GetOwner",wmiOwner)) == 0 )
						{
							return wmiOwner[1] == Environment.UserDomainName && wmiOwner[0] == Environment.UserName;
						}
					}
					return false;
				};


				// 同ユーザー、同プロセス名で既に起動している場合は、既存のウィンドウ状態を通常状態にして前面に表示そて処理を終了
				System.Diagnostics.Process currentProc = System.Diagnostics.Process.GetCurrentProcess();
				// Candidates are matched by process name only, so any executable with the same
				// name is considered.
				System.Diagnostics.Process[] existsProcs = System.Diagnostics.Process.GetProcessesByName(currentProc.ProcessName);
				int myProcessID = currentProc.Id;

				foreach( System.Diagnostics.Process hProcess in existsProcs ){
					// Skips this process itself, and same-named processes belonging to other
					// users, such as other sessions on a shared machine.
					if( hProcess.Id == myProcessID )			continue;
					if( isMyProcess( hProcess.Id ) == false )	continue;
					if( hProcess.MainWindowHandle != IntPtr.Zero ){
						// 1 is SW_SHOWNORMAL, which also restores a minimised window.
						ShowWindow( hProcess.MainWindowHandle , 1 );
						SetForegroundWindow( hProcess.MainWindowHandle );
					}
					else{
						// タスクバーに表示されていないプロセスはメインウィンドウ（hProcess#MainWindowHandle）が取得できないので
						// WindowsAPIで列挙したウィンドウハンドルとProdcessIDが同じでWindowTextがAppのプロパティのタイトル名と等しいウィンドウに通常状態に戻すメッセージを送る
						AssemblyTitleAttribute asmTitle = (AssemblyTitleAttribute)Attribute.GetCustomAttribute( Assembly.GetExecutingAssembly() , typeof( AssemblyTitleAttribute ) );

						IntPtr hMainWnd = IntPtr.Zero;
						// Walks every top-level window and keeps the first one owned by the other
						// process whose text equals this assembly's AssemblyTitle; if none
						// matches, hMainWnd stays zero and nothing is sent.
						EnumWindows( (hWnd,lparam)=>
						{
							// Region スレッド ID & プロセス ID の取得 //}
							int pid;
							GetWindowThreadProcessId( hWnd , out pid );
							if( pid == hProcess.Id ){
								int length = GetWindowTextLength( hWnd );
								if( 0 < length  ){
									// Leaves room for the terminating null that GetWindowText
									// writes, so a title of length 10 gets capacity 11.
									StringBuilder sb = new StringBuilder( length+1 );
									GetWindowText( hWnd , sb , sb.Capacity );
									if( sb.ToString() == asmTitle.Title )
									{
										hMainWnd = hWnd;
										return false;		// 列挙を終了
									}
								}
							}
							return true;
						} , IntPtr.Zero );

						// 通常状態に戻すメッセージを送る
						if( hMainWnd != IntPtr.Zero ){
							ShowWindow( hMainWnd , 1 );
							SetForegroundWindow( hMainWnd );

							SendMessage( hMainWnd , WM_NORMALIZE , 0 , 0 );
						}
					}

					// Stops after the first other instance, whether or not a window was found for
					// it.
					return true;
				}

				return false;
			};
			if( activateRunningInstance() ){
				return;
			}


			// Runs only after the instance check and before any window is created.
			SetProcessDPIAware();



			// DotNetBarの日本語ローカライズ処理
			LocalizationKeys.LocalizeString += ( o , e )=>
			{
				// Keys not matched by any branch are left unhandled, so DotNetBar keeps its own
				// text for them.
				if( e.Key == LocalizationKeys.ColorPickerStandardColorsLabel ){
					e.LocalizedValue = "標準の色";
					e.Handled = true;
				}
				else if( e.Key == LocalizationKeys.ColorPickerThemeColorsLabel ){
					e.LocalizedValue = "テーマの色";
					e.Handled = true;
				}
				else if( e.Key == LocalizationKeys.ColorPickerMoreColorsMenuItem ){
					e.LocalizedValue = "その他の色(&M)...";
					e.Handled = true;
				}
				else if( e.Key == LocalizationKeys.ColorPickerDialogCustomColorsLabel || e.Key == LocalizationKeys.ColorPickerDialogStandardColorsLabel ){
					e.LocalizedValue = "色(&C):";
					e.Handled = true;
				}
				else if( e.Key == LocalizationKeys.ColorPickerDialogOKButton ){
					e.LocalizedValue = "OK";
					e.Handled = true;
				}
				else if( e.Key == LocalizationKeys.ColorPickerDialogCancelButton ){
					e.LocalizedValue = "キャンセル";
					e.Handled = true;
				}
				else if( e.Key == LocalizationKeys.ColorPickerDialogCurrentColorLabel ){
					e.LocalizedValue = "現在色";
					e.Handled = true;
				}
				else if( e.Key == LocalizationKeys.ColorPickerDialogNewColorLabel ){
					e.LocalizedValue = "新規";
					e.Handled = true;
				}
				else if( e.Key == LocalizationKeys.ColorPickerTabStandard ){
					e.LocalizedValue = "標準";
					e.Handled = true;
				}
				else if( e.Key == LocalizationKeys.ColorPickerTabCustom ){
					e.LocalizedValue = "ユーザー設定";
					e.Handled = true;
				}
				else if( e.Key == LocalizationKeys.ColorPickerCaption ){
					e.LocalizedValue = "色の設定";
					e.Handled = true;
				}
				else if( e.Key == LocalizationKeys.ColorPickerDialogColorModelLabel ){
					e.LocalizedValue = "カラーモデル(&M):";
					e.Handled = true;
				}
				else if( e.Key == LocalizationKeys.ColorPickerDialogRedLabel ){
					e.LocalizedValue = "赤(&R):";
					e.Handled = true;
				}
				else if( e.Key == LocalizationKeys.ColorPickerDialogGreenLabel ){
					e.LocalizedValue = "緑(&G):";
					e.Handled = true;
				}
				else if( e.Key == LocalizationKeys.ColorPickerDialogBlueLabel ){
					e.LocalizedValue = "青(&B):";
					e.Handled = true;
				}
			};

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault( false );

			// Created before the argument check, so the form exists even in resident mode, where
			// it is not passed to Application.Run.
			MainForm form = new MainForm();

			string[] args = Environment.GetCommandLineArgs();
			if( args.Length > 1 && args[1].ToLower() == "/h" ){
				// タスクトレイに常駐
				if( form.IsResidentable ){
					// Without a form, this message loop runs until Application.Exit is called.
					Application.Run();
				}
			}
			else{
				Application.Run( form );
			}
		}
	}
}

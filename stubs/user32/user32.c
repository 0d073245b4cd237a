/* Stand-in for the Windows window manager calls (user32) that Program.cs makes. Mono loads it in
 * place of user32 through the dllmap in the program's config file. There are no Windows windows
 * here: SetProcessDPIAware succeeds, EnumWindows enumerates none, the others change nothing. */
#include <stdint.h>

typedef int (*EnumWindowsProc)(void *hwnd, void *lparam);

int SetProcessDPIAware(void) { return 1; }
int ShowWindow(void *hwnd, int cmdShow) { return 0; }
int SetForegroundWindow(void *hwnd) { return 0; }
int SendMessage(void *hwnd, int msg, int wparam, int lparam) { return 0; }
int EnumWindows(EnumWindowsProc proc, void *lparam) { return 1; }
int GetWindowThreadProcessId(void *hwnd, int *processId) { if (processId) *processId = 0; return 0; }
int GetWindowText(void *hwnd, uint16_t *text, int maxCount) { if (text && maxCount > 0) text[0] = 0; return 0; }
int GetWindowTextLength(void *hwnd) { return 0; }

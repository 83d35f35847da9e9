/* Stand-in for Windows' user32.dll (the host's window manager API), which Mono cannot load.
   Each function WorshipTime imports answers success and does nothing else. Built by the project
   with gcc into libuser32.so and mapped with <dllmap> in WorshipTime.exe.config. */
int SetProcessDPIAware(void) { return 1; }
long long SetWindowPos(void *hwnd, int after, int x, int y, int cx, int cy, int flags) { return 1; }
int ShowWindow(void *hwnd, int cmdShow) { return 1; }
int SetForegroundWindow(void *hwnd) { return 1; }
int ClientToScreen(void *hwnd, void *point) { return 1; }
int SetCursorPos(int x, int y) { return 1; }
void mouse_event(int flags, int dx, int dy, int data, void *extraInfo) { }

/* Stand-in for the two user32.dll entry points that the forms call to drag their borderless
   windows (ReleaseCapture, SendMessage). Mono has no user32; the program's config maps
   user32.dll here with a <dllmap>. There is no window manager move on this machine, so the
   capture is simply reported as released and the caption message as handled. */
int ReleaseCapture(void) { return 1; }
long SendMessage(void *hWnd, int msg, long wParam, long lParam) { return 0; }

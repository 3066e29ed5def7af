/* Stand-in for Windows' user32.dll under Mono: the two calls of txtForm's drag.
   The window stays put here; Windows' own user32 moves it. */
int ReleaseCapture(void)
{
	return 1;
}

int SendMessage(void *hWnd, int Msg, int wParam, int lParam)
{
	return 0;
}

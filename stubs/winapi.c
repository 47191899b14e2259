/*
 * Stand-in for the Windows API calls of MaDotPaint (WinAPI.cs, LayerForm's SendMessage) on
 * Linux, where Mono has no Windows host behind user32.dll and kernel32.dll. It is built twice,
 * as libuser32.so and libkernel32.so beside MaDotPaint.exe, and Mono loads those in place of
 * its own support library, so every entry point the program calls is exported here.
 * No hook is installed: SetWindowsHookEx answers NULL and the message box stays where Mono
 * places it. The other calls do nothing.
 */
#include <stdint.h>
#include <pthread.h>

typedef struct { int32_t left, top, right, bottom; } RECT;

intptr_t GetWindowLong(intptr_t hwnd, int index) { return 0; }

intptr_t SetWindowsHookEx(int id, void *proc, intptr_t instance, intptr_t thread) { return 0; }

intptr_t CallNextHookEx(intptr_t hook, int code, intptr_t wparam, intptr_t lparam) { return 0; }

int UnhookWindowsHookEx(intptr_t hook) { return 0; }

int GetWindowRect(intptr_t hwnd, RECT *rect)
{
	rect->left = rect->top = rect->right = rect->bottom = 0;
	return 0;
}

int SetWindowPos(intptr_t hwnd, intptr_t after, int x, int y, int cx, int cy, unsigned flags) { return 0; }

intptr_t SendMessage(intptr_t hwnd, unsigned msg, intptr_t wparam, intptr_t lparam) { return 0; }

intptr_t GetCurrentThreadId(void) { return (intptr_t)pthread_self(); }
